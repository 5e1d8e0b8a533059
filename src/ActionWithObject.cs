using UnityEngine;

public class ActionWithObject : MonoBehaviour {
	bool check;
	public GameObject interactive;
	Animator ani;
	// Use this for initialization
	void Start () {
		ani=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once: the first frame interactive is inactive sets state 1, and check blocks
		// repeats.
		if(!check && !interactive.activeSelf){
			check=true;
		ani.SetInteger("state",1);
		}
	}
}
