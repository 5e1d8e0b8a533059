/*
 * Places the object at begin when it starts and slides it to end over timeMove seconds, easing
 * out.
 */
using UnityEngine;
using Holoville.HOTween;

public class DialogController : MonoBehaviour {
	public Vector3 begin;
	public Vector3 end;
	public float timeMove;
	void Start () {
		transform.position = begin;
		TweenParms paras = new TweenParms ().Prop ("position", end).Ease(EaseType.EaseOutCubic);
		HOTween.To (transform, timeMove, paras);

	}

	void Update () {
	}
}
