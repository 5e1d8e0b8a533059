using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Drifts by x and y at three times speed and returns to its start when it passes x ±7 or y ±5.
/// </summary>
public class RanControl : MonoBehaviour {
	Vector3 savePos;
	public float x;
	public float y;
	// Use this for initialization
	void Start () {
		savePos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(x,y,0)*Time.deltaTime*3);
		if(transform.position.x >=7 || transform.position.x<=-7 || transform.position.y>=5 || transform.position.y<=-5)
		{
			transform.position = savePos;
		}
	}
}
