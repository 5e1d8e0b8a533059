using UnityEngine;

public class AnimationController : MonoBehaviour {
	Animator ani;
	// Use this for initialization
	void Start () {
		ani=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Called by name, such as SendMessage or an animation event, with the target animator state.
	/// </summary>
	void PlayAni(int state){
		ani.SetInteger("state",state);
	}
}
