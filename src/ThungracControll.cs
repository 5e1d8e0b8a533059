/*
 * When an object with the configured tag enters the trigger, it plays a sound and an effect,
 * tweens that object into locationVao, shrinks it away, deactivates it and asks its parent's
 * SubGameObjectController to move the help marker. The lap object is raised by 0.5 on y during
 * this and restored afterward. After a drop that leaves DrapController.indexCheck at 7, this
 * object tweens back to its start position and help is hidden.
 */
using UnityEngine;
using Holoville.HOTween;

public class ThungracControll : MonoBehaviour
{
	/// <summary>
	/// Holds the object that entered last; HiddenRac and End read it, so a second entry before End
	/// would redirect the pending steps to that object.
	/// </summary>
	GameObject obTrigger;
	public GameObject lap;
	public string tag;
	public GameObject locationVao;
	Animator ani;
	Vector3 save;
	Vector3 save1;
	Vector3 savePos;
	public GameObject help;
	public GameObject effect;
	public AudioSource source;

	void Start ()
	{
		ani = GetComponent<Animator> ();
		savePos = transform.position;
		save = lap.transform.localPosition;
		// save1 keeps the lap's original local position and save becomes the raised copy.
		save1 = save;
		save.y += 0.5f;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == tag) {
			obTrigger = other.gameObject;
			TakeRac ();
			lap.transform.localPosition = save;
		}
	}

	public void TakeRac ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0)
			source.Play ();
		Instantiate (effect, transform.position, Quaternion.identity);
		TweenParms parms = new TweenParms ().Prop ("position", locationVao.transform.position).Ease (EaseType.EaseOutSine);
		HOTween.To (obTrigger.transform, 0.5f, parms).ApplyCallback (CallbackType.OnComplete, HiddenRac);
	}

	void HiddenRac ()
	{
		TweenParms parms = new TweenParms ().Prop ("localScale", Vector3.zero).Ease (EaseType.EaseOutSine);
		HOTween.To (obTrigger.transform, 0.25f, parms).ApplyCallback (CallbackType.OnComplete, End);	
	}

	void End ()
	{
		obTrigger.transform.parent.gameObject.GetComponent<SubGameObjectController> ().IsHelp ();
		obTrigger.SetActive (false);
		lap.transform.localPosition = save1;
		if (DrapController.indexCheck == 7) {
			EndDrap ();
		}
	}

	void EndDrap ()
	{
		TweenParms parms = new TweenParms ().Prop ("position", savePos).Ease (EaseType.EaseOutSine);
		HOTween.To (transform, 1.5f, parms);
		help.SetActive (false);
		Instantiate (effect);
	}
	void Fin ()
	{
	}
}
