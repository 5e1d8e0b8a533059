/*
 * Pauses time and audio and bounces the sub panel from y 5 down to the origin the first time it
 * updates after being enabled. Disabling puts the panel back up, clears the flag and restores
 * normal time and audio.
 */
using UnityEngine;
using Holoville.HOTween; 

public class StartDialog : MonoBehaviour {

	public GameObject sub;
	/// <summary>
	/// Static, so one flag is shared by every instance; OnDisable clears it so the next enable
	/// plays the drop again.
	/// </summary>
	static bool check;
	public GameObject yes;
	public GameObject no;
	public bool checkbanner;

	void Start () {

	}
	
	void Update () {
		if(!check)
		{
            check = true;
			Move();
		}
	}
	void OnDisable()
	{
		sub.transform.localPosition=new Vector3(0,5,0);
		check=false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
	}
	void Move()
	{
		Time.timeScale = 0;
		AudioListener.pause=true;
		// The tween ignores timeScale, so it runs while paused.
		TweenParms parms = new TweenParms().Prop("localPosition",Vector3.zero).Ease(EaseType.EaseOutBounce).UpdateType(UpdateType.TimeScaleIndependentUpdate);
		HOTween.To(sub.transform,1,parms).ApplyCallback(CallbackType.OnComplete,EnableBox);
	}
	void EnableBox()
	{
	}
}
