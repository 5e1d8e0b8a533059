using UnityEngine;

/// <summary>
/// Follows the pointer while it is held on this object.
/// </summary>
public class RacController : MonoBehaviour {
	bool statusDrap;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(statusDrap)
		{
			Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			v.z = transform.position.z;
			transform.position = v;
		}
	}
	void OnMouseDown()
	{
		statusDrap = true;
	}
	void OnMouseUp()
	{
		statusDrap = false;
	}
}
