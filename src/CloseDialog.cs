/*
 * A click hides this object's parent and calls MoveBegin on the UseSubGameobject of the object
 * tagged "OpenOrClose".
 */
using UnityEngine;

public class CloseDialog : MonoBehaviour {
	
	void Start () {
	
	}
	void Update () {
	
	}

	void OnMouseDown(){
		transform.parent.gameObject.SetActive (false);
		GameObject.FindGameObjectWithTag ("OpenOrClose").GetComponent<UseSubGameobject> ().MoveBegin ();
	}
}
