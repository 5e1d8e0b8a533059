/*
 * Tweens this object between its starting position and scale, captured in Start, and the endPos
 * and endScale set in the inspector, over one second with a sine ease. MoveToEnd and MoveToBegin
 * each start two tweens, one for position and one for scale, which run side by side.
 */
using UnityEngine;
using Holoville.HOTween;

public class StatusChar : MonoBehaviour
{
	Vector3 savePos;
	public Vector3 endPos;
	Vector3 saveScale;
	public Vector3 endScale;
	// Use this for initialization
	void Start ()
	{
		// Position is saved in world space and scale in local space, matching the tweened
		// properties.
		savePos = transform.position;
		saveScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void MoveToEnd ()
	{
		TweenParms parms = new TweenParms ().Prop ("position", endPos).Ease (EaseType.EaseOutSine);
		HOTween.To (transform, 1f, parms);
		TweenParms parms1 = new TweenParms ().Prop ("localScale", endScale).Ease (EaseType.EaseOutSine);
		HOTween.To (transform, 1f, parms1);
	}

	public void MoveToBegin ()
	{
		TweenParms parms = new TweenParms ().Prop ("position", savePos).Ease (EaseType.EaseOutSine);
		HOTween.To (transform, 1f, parms);
		TweenParms parms1 = new TweenParms ().Prop ("localScale", saveScale).Ease (EaseType.EaseOutSine);
		HOTween.To (transform, 1f, parms1);
	}
}
