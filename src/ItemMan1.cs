/*
 * Makes this object follow the mouse from Start until it touches an object with the same tag. It
 * then snaps to that object, destroys it and spawns the effect. It also calls ActiveBox on the
 * UI-tagged object and plays a random sound from the IlikeIt-tagged object.
 */
using UnityEngine;

public class ItemMan1 : MonoBehaviour {
	GameObject obTrigger;
	public GameObject effect;
	public int index;
	bool check;
	bool checkDrap;
	bool checkTrigger;
	// Use this for initialization
	void Start () {
		checkDrap = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(checkDrap)
		{
			Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			v.z = transform.position.z;
			transform.position = v;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == gameObject.tag)
		{
			// After the first match, later same-tag contacts are ignored, so the effect, box and
			// sound happen once.
			if(checkTrigger)			return;
			checkDrap = false;
			obTrigger = other.gameObject;
			transform.position = obTrigger.transform.position;
			check = true;
			Destroy(obTrigger);
			Instantiate(effect,transform.position,Quaternion.identity);
			GameObject obIlikeIt = GameObject.FindGameObjectWithTag("IlikeIt");
			GameObject obUi = GameObject.FindGameObjectWithTag("UI");
			// Each lookup is null-checked, so in a scene without that tagged object the call is
			// skipped.
			if(obUi != null)
				obUi.GetComponent<SubGameObjectController>().ActiveBox();
			if(obIlikeIt != null)
				obIlikeIt.GetComponent<SoundList>().PlayRandom();

			checkTrigger = true;
		}
	}
}
