using UnityEngine;

/// <summary>
/// Drags along y only; x and z stay fixed while the pointer is held.
/// </summary>
public class Noisoi : MonoBehaviour {
	bool status;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(status)
		{
			Vector3 v = transform.position;
			v.y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
			transform.position = v;
		}
	}
	void OnMouseDown()
	{
		
		status = true;
	}
	void OnMouseUp()
	{
		status = false;
	}
}
