/*
 * Moves along points one tween at a time: each finished tween raises index and starts the next,
 * and once past point finish it loads the Loading scene. At index cua it turns 180 degrees about
 * y; the leg to point 3 takes 0.4 seconds and the others 1.3.
 */
using UnityEngine;
using Holoville.HOTween;

public class XeMove : MonoBehaviour
{
	public GameObject[] points;
	int index = 0;
	public int finish;
	public int cua;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Move ()
	{
		// finish must be below points.Length; with finish 5, calls visit points 0 to 5 and the
		// seventh call loads the scene.
		if (index > finish) {
			Application.LoadLevel ("Loading");
			return;
		}
		if (index == cua) {
			transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
		}
		TweenParms parms;
		// Only the last leg eases out; the others run at constant speed.
		if (index == finish) {
			parms = new TweenParms ().Prop ("position", points [index].transform.position).Ease (EaseType.EaseOutSine);
		} else {
			parms = new TweenParms ().Prop ("position", points [index].transform.position).Ease (EaseType.Linear);
		}
		if (index == 3) {
			HOTween.To (transform, 0.4f, parms).ApplyCallback (CallbackType.OnComplete, MoveTemp);
		} else {
			HOTween.To (transform, 1.3f, parms).ApplyCallback (CallbackType.OnComplete, MoveTemp);
		}
	}

	void MoveTemp ()
	{
		index++;
		Move ();
	}
}
