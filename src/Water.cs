using UnityEngine;

/// <summary>
/// Shows and re-enables all children once check turns from active to inactive.
/// </summary>
public class Water : MonoBehaviour
{
	public GameObject check;
	bool checkActive = false;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The flag makes the reset happen only on the active-to-inactive edge, not every frame.
		if (check.activeSelf && !checkActive) {
			checkActive = true;
		}
		if (!check.activeSelf && checkActive) {
			checkActive = false;
			gameObject.GetComponent<UseSubGameobject> ().ShowAll ();
			gameObject.GetComponent<UseSubGameobject> ().EnableBoxAll ();
		}
	}
}
