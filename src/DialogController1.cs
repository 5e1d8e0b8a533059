/*
 * Slides the object to end with a 1 s bounce each time it becomes active. OnDisable puts it back
 * at begin and clears check, so the next Update after reactivation starts the tween again. The two
 * box methods enable or disable the 2D colliders of direct children only.
 */
using UnityEngine;
using Holoville.HOTween;
public class DialogController1 : MonoBehaviour {
	private bool check;
	public Vector3 begin;
	public Vector3 end;
	void Start () {
	
	}

	void Update () {
		// check limits this to one tween per activation.
		if (!check) {
			check =true;
			Move();
		}
	}

	void OnDisable(){
		transform.position = begin;
		check = false;
	}

	void Move(){
		TweenParms paras = new TweenParms ().Prop ("position", end).Ease(EaseType.EaseOutBounce);
		HOTween.To (transform, 1f, paras);
	}

	public void DisableBoxChild(){
		// Only direct children are visited. Children without a Collider2D are skipped.
		for (int i=0; i<transform.childCount; i++) {
			if(transform.GetChild(i).gameObject.collider2D!=null){
				transform.GetChild(i).gameObject.collider2D.enabled = false;
			}
				
		}
	}

	public void EnableBoxChild(){
		for (int i=0; i<transform.childCount; i++) {
			if(transform.GetChild(i).gameObject.collider2D!=null){
				transform.GetChild(i).gameObject.collider2D.enabled = true;
			}
				
		}
	}
}
