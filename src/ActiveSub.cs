using UnityEngine;

public class ActiveSub : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		// The first child is visible only while pressed; the object must have at least one child.
		transform.GetChild(0).gameObject.SetActive(true);
	}
	void OnMouseUp(){
			transform.GetChild(0).gameObject.SetActive(false);
	}
}
