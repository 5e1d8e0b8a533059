using UnityEngine;

/// <summary>
/// Meant to spawn the effect once, the first time the object is inactive during Update.
/// </summary>
public class PlayEffect : MonoBehaviour {
	public GameObject effect;
	bool check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.activeSelf == false && check ==false)
		{
			Instantiate(effect,transform.position,Quaternion.identity);
			check = true;
		}
	}
	void OnDisable(){
	}
}
