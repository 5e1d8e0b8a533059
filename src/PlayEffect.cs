using UnityEngine;

/// <summary>
/// Spawns the effect once, the first time the object is turned off.
/// </summary>
public class PlayEffect : MonoBehaviour {
	public GameObject effect;
	bool check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnDisable(){
		if(check ==false)
		{
			Instantiate(effect,transform.position,Quaternion.identity);
			check = true;
		}
	}
}
