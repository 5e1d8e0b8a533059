using UnityEngine;

public class TimeLife : MonoBehaviour
{
	public float time;

	// Use this for initialization
	void Start ()
	{
		// A zero time falls back to 1.5 seconds of life.
		if (time == 0) {
			Invoke ("Broken", 1.5f);
		} else
			Invoke ("Broken", time);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void Broken ()
	{
		Destroy (gameObject);
	}
}
