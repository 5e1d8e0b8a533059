/*
 * On press, tweens obClose down two units over one second and immediately calls DisableBoxAll on
 * the parent's UseSubGameobject. It activates obOpen only when the tween completes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ShowDialog : MonoBehaviour {

	public GameObject obClose;
	public GameObject obOpen;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		MoveObClose();
	}
	void OnMouseUp()
	{

	}
	void MoveObClose()
	{
		Vector3 v = obClose.transform.position;
		v.y -=2;
		TweenParms parms = new TweenParms().Prop("position", v).Ease(EaseType.EaseInOutElastic);
		HOTween.To(obClose.transform, 1f, parms).ApplyCallback(CallbackType.OnComplete,ShowOpen);
		// This runs at once, before the tween finishes, so the boxes are off for the whole
		// animation.
		transform.parent.gameObject.GetComponent<UseSubGameobject >().DisableBoxAll();
	}
	void ShowOpen()
	{
		obOpen.SetActive(true);
	}
}
