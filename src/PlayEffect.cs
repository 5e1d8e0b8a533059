using UnityEngine;

/// <summary>
/// Spawns the effect once, the first time the object itself is turned off (not when it is
/// destroyed or its level unloads).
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
		if(gameObject.activeSelf == false && check ==false)
		{
			Instantiate(effect,transform.position,Quaternion.identity);
			check = true;
		}
	}
}
