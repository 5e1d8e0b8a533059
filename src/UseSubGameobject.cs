/*
 * Turns entries of subs on or off by index and switches colliders or renderers on for every direct
 * child. MoveBegin bounces the object back to the world position saved in Start over 1.5 seconds
 * and only then turns on all child colliders.
 */
using UnityEngine;
using Holoville.HOTween;

public class UseSubGameobject : MonoBehaviour
{
	public GameObject[] subs;
	// Use this for initialization
	Vector3 savePos;

	void Start ()
	{
		savePos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ActiveSub (int index)
	{
		subs [index].SetActive (true);
	}

	public void HiddenSub (int index)
	{
		subs [index].SetActive (false);
	}

	public void MoveBegin ()
	{
		TweenParms parms = new TweenParms ().Prop ("position", savePos).Ease (EaseType.EaseOutBounce);
		HOTween.To (transform, 1.5f, parms).ApplyCallback (CallbackType.OnComplete, EnableBoxAll);
	}

	public void DisableBoxAll ()
	{
		for (int i = 0; i < transform.childCount; i++) {
			// Every direct child needs a 2D collider here.
			transform.GetChild (i).gameObject.collider2D.enabled = false;
		}
	}

	public void EnableBoxAll ()
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.collider2D.enabled = true;
		}
	}

	public void ShowAll ()
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.renderer.enabled = true;
		}
	}
}
