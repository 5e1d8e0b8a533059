/*
 * Shows, fades and removes a sprite item whose fade methods other code calls one step at a time. A
 * checkTag trigger, or obCheck going inactive when enabledForOb is set, turns the renderer on.
 * Each FadeOut call lowers alpha by 0.1. At the threshold it hides the sprite and activates the
 * first child. FadeOut2, FadeOut3 and Die add to DrapController.indexCheck. GetA reports the alpha
 * that FadeOut and FadeOut2 track.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ItemControl : MonoBehaviour {
	public string checkTag;
	public bool enabledForOb;
	public GameObject obCheck;
	SpriteRenderer render;
	/// <summary>
	/// A cached copy of the color. FadeOut and FadeOut2 read the renderer's color only on their
	/// first call, then keep subtracting from this copy.
	/// </summary>
	Color cl;
	bool check;
	Animator ani;
	public GameObject effect;
	public bool playEff;
	// Use this for initialization
	void Start () {
		ani = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	if(enabledForOb && !obCheck.activeSelf)
			renderer.enabled = true;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == checkTag)
		{
			renderer.enabled = true;
			if(ani != null)
			{
				ani.SetInteger("state",1);			
			}
		}
	}

	public void FadeOut()
	{
		if(render == null)
		{
			render = GetComponent<SpriteRenderer>();
			cl = render.color;
		}
		// Starting from full alpha, about eight calls bring alpha to the 0.2 threshold.
		cl.a -= .1f;
		render.color = cl;
		if(cl.a <=.2f)
		{
			renderer.enabled = false;
			if(transform.childCount>0)
				transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	public void FadeOut2()
	{
		if(render == null)
		{
			render = GetComponent<SpriteRenderer>();
			cl = render.color;
		}
		cl.a -= .1f;
		render.color = cl;
		if(cl.a <=.1f)
		{
			if(playEff)
				Instantiate(effect,transform.position,Quaternion.identity);
			// Counts this item as done for DrapController; hiding it and its collider, not the
			// object, leaves the child visible.
			DrapController.indexCheck++;
			renderer.enabled = false;
			collider2D.enabled = false;
			if(transform.childCount>0)
				transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	public void FadeOut3()
	{
		if(render == null)
			render = GetComponent<SpriteRenderer>();
		// Unlike the other two fades, this one rereads the color on each call, so alpha changes
		// made elsewhere are picked up.
		cl = render.color;
		cl.a -= .1f;
		render.color = cl;
		if(cl.a <=.1f)
		{
			// Repeated calls after the sprite is hidden return here, so indexCheck grows only once
			// per item.
			if(render.enabled == false)
				return;
			DrapController.indexCheck++;
			render.enabled = false;
			if(transform.childCount>0)
				transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	public float GetA()
	{
		// check latches once alpha has been seen at 0.2 or below. That call still returns the low
		// alpha, and every later call returns 1.
		if(check == true)
			return 1;
		else
		{
			if(cl.a <=.2f)
			{
				check = true;
			}
		}
		return cl.a;
		
	}

	public void Die()
	{
		Vector3 v = transform.position;
		v.y = -3.5f;
		DrapController.indexCheck++;
		// The collider is disabled before the 1.5-second drop to y = -3.5 so the falling item
		// raises no triggers; Des destroys it on completion.
		collider2D.enabled = false;
		TweenParms parms = new TweenParms().Prop("position", v).Ease(EaseType.EaseOutSine);
		HOTween.To(transform, 1.5f, parms).ApplyCallback(CallbackType.OnComplete,Des);
	}
	void Des()
	{
		Destroy(this.gameObject);
	}
	void Des2()
	{
		
	}
}
