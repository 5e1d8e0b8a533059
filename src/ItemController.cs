/*
 * Holds a drag-and-drop item that stays locked until IsHelp sets checkTrue, for example from
 * ImageController.NextHelp. While unlocked, it pulses in scale and can be dragged under the mouse.
 * When released, it tweens back to savePos unless it was taken. A checkTag trigger stores
 * obTrigger and sends messTrigger to this object. ActionTake is such a handler and chains Move1,
 * Move2 and Finish through tween completion callbacks.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ItemController : MonoBehaviour {

	public AudioSource source;
	public GameObject effect;
	public string checkTag;
	public string messTrigger;
	public GameObject obHelp;
	public GameObject obNext;
	bool checkChose;
	bool statusDrap;
	Vector3 savePos;
	GameObject obTrigger;
	bool checkTrue;
	float direction;
	
	// Use this for initialization
	void Start () {
		// The home position MoveToBegin returns to is the one the object has at Start.
		savePos = transform.position;
		direction = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(statusDrap)
		{
			Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			v.z = transform.position.z;
			transform.position = v;
		}
		if(checkTrue)
		{
			Vector3 scal = transform.localScale;
			// Scale rises at one third per second and reverses at the bounds, so one swing from 1
			// to 1.2 takes about 0.6 seconds.
			if(scal.y >=1.2f)
				direction = -1;
			if(scal.y<=1)
				direction =1;
			scal.y += direction*Time.deltaTime/3f;
			scal.x += direction*Time.deltaTime/3f;

			transform.localScale = scal;
 		}
	}
	void OnMouseDown()
	{
		if(checkTrue)
		{
			statusDrap = true;
			obHelp.SetActive(true);
			GameObject.FindGameObjectWithTag("Char").GetComponent<CharacterController>().Yeah();
		}
		else
		{
			GameObject.FindGameObjectWithTag("Char").GetComponent<CharacterController>().Meu();
		}

	}

	void OnMouseUp()
	{
		statusDrap = false;
		// checkChose, set by ActionTake, keeps a taken item from tweening home while its take
		// animation runs.
		if(checkChose ==false)
			MoveToBegin();
	}

	void MoveToBegin()
	{
		TweenParms parms = new TweenParms().Prop("position", savePos).Ease(EaseType.Linear);
		HOTween.To(transform, .2f, parms);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == checkTag)
		{
			// Stored before the message because Move1 and Move2 read obTrigger's position.
			obTrigger = other.gameObject;
			gameObject.SendMessage(messTrigger,SendMessageOptions.DontRequireReceiver);
		}
	}


	void ActionTake()
	{
		statusDrap = false;
		checkChose = true;
		Move1();
		renderer.sortingOrder = 6;
	}
	void Move1()
	{
		// The collider is disabled first so no new trigger restarts the sequence midway.
		collider2D.enabled = false;
		obHelp.SetActive(false);
		Vector3 v = obTrigger.transform.position;
		v.y += 2;
		// Passed as a relative rotation below, -720 degrees gives two full turns over 0.5 seconds.
		Vector3 v2 = new Vector3(0,0,-720);
		TweenParms parms = new TweenParms().Prop("position", v).Ease(EaseType.EaseOutCubic);

		HOTween.To(transform, .6f, parms).ApplyCallback(CallbackType.OnComplete,Move2);
		TweenParms parms2 = new TweenParms().Prop("rotation", v2,true);
		
		HOTween.To(transform, .5f, parms2);

	}

	/// <summary>
	/// Runs when Move1's position tween completes. It flies into the target while shrinking to
	/// zero, then calls Finish.
	/// </summary>
	void Move2()
	{
		Vector3 v = obTrigger.transform.position;
		TweenParms parms = new TweenParms().Prop("position", v).Ease(EaseType.EaseOutExpo);
		
		HOTween.To(transform, .8f, parms).ApplyCallback(CallbackType.OnComplete,Finish);
		TweenParms parms2 = new TweenParms().Prop("localScale", Vector3.zero);
		HOTween.To(transform, .8f, parms2);
	}
	void Finish()
	{
		obNext.GetComponent<Thinkcontroller>().Show();
		// A Sound value of 0 is the state that SoundController shows as on.
		if(PlayerPrefs.GetInt("Sound")==0)
			source.Play();
		Instantiate(effect);
		gameObject.SetActive(false);
	}
	public void IsHelp(){
		checkTrue = true;
	}
}
