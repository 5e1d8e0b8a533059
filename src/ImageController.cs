/*
 * Fades this sprite in or out as tagged colliders touch it, and counts finished instances in the
 * shared static check. OnTriggerEnter2D takes one of two paths. An object with this object's own
 * tag raises alpha directly. An object tagged checkTag is stored in obTrigger and the messTrigger
 * message is sent to this object, which can reach Modi, Modi2 or Modi3. Each of those hides the
 * trigger's CreateItem helper, fades or hides this sprite, and counts once when it is done. When
 * the count completes, nextHelp receives IsHelp.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Counts matching targets filled across all instances through the static check; the one that
/// reaches coutCheck fires the effect, passes help on and resets the count to 0, as does Start.
/// </summary>
public class ImageController : MonoBehaviour {
	public static int check;
	public int coutCheck;
	public GameObject effect;
	public GameObject nextHelp;
	public string checkTag;
	/// <summary>
	/// Makes the fade-in path count this instance at most once, however many more hits arrive after
	/// alpha passes 0.95.
	/// </summary>
	bool checkTrigger;
	GameObject obTrigger;
	public string messTrigger;
	public bool activeP;
	// Use this for initialization
	void Start () {
		check = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == gameObject.tag)
		{
			Color cl = GetComponent<SpriteRenderer>().color;
			// Each same-tag hit adds 0.2 to alpha, so a sprite that starts at alpha 0 reaches the
			// 0.95 threshold on its fifth hit.
			cl.a += .2f;
			GetComponent<SpriteRenderer>().color = cl;
			if(cl.a >=.95f && checkTrigger==false)
			{
				checkTrigger = true;
				check ++;
				if(check>=coutCheck)
				{
					check = 0;
					Instantiate(effect,transform.position,Quaternion.identity)	;
					other.gameObject.SendMessage("NextHelp",SendMessageOptions.DontRequireReceiver);
					other.gameObject.SetActive(false);
				}
			}
		}
		if(other.gameObject.tag == checkTag)
		{
			// Stored before SendMessage because the Modi handlers read obTrigger and would
			// otherwise act on the previous trigger or on null.
			obTrigger = other.gameObject;
			SendMessage(messTrigger,SendMessageOptions.DontRequireReceiver);
		}
	}

	void Modi2()
	{
		obTrigger.GetComponent<CreateItem>().obHelp.SetActive(false);
		Color cl = GetComponent<SpriteRenderer>().color;
		// Lowers alpha by 0.5 per hit, so from full alpha two hits reach the 0.05 threshold.
		cl.a -= .5f;
		GetComponent<SpriteRenderer>().color = cl;
		if(cl.a <= .05f)
		{
			// Turning the collider off stops further hits, so this instance adds to check only
			// once.
			collider2D.enabled = false;
			check ++;
			if(check>=coutCheck)
			{
				check = 0;
								Instantiate(effect,transform.position,Quaternion.identity)	;
				NextHelp();
				obTrigger.SetActive(false);

			}
		}
	}
	void Modi()
	{
		// Modi expects the trigger to be a child whose parent holds CreateItem, and it hides that
		// parent rather than the trigger itself.
		obTrigger.transform.parent.gameObject.GetComponent<CreateItem>().obHelp.SetActive(false);
		Color cl = GetComponent<SpriteRenderer>().color;
		// Lowers alpha by 0.1 per hit, so from full alpha it takes about ten hits to reach the
		// threshold.
		cl.a -= .1f;
		GetComponent<SpriteRenderer>().color = cl;
		if(cl.a <= .05f)
		{
			collider2D.enabled = false;
			check ++;
			if(check>=coutCheck)
			{
				check = 0;
				Instantiate(effect,transform.position,Quaternion.identity)	;
				NextHelp();
				obTrigger.transform.parent.gameObject.SetActive(false);
				if(activeP)
					transform.parent.gameObject.SetActive(false);
			}
		}
	}

		void Modi3()
	{
		obTrigger.GetComponent<CreateItem>().obHelp.SetActive(false);
		collider2D.enabled = false;
		// Unlike Modi and Modi2, this hides the sprite at once and counts on the first hit.
		renderer.enabled = false;
		check ++;
		if(check>=coutCheck)
		{
			check = 0;
			Instantiate(effect,transform.position,Quaternion.identity)	;
			NextHelp();
			obTrigger.SetActive(false);
			
		}
		
	}
	void NextHelp()
	{
		// ItemController.IsHelp sets checkTrue on receipt, which makes that item draggable.
		nextHelp.SendMessage("IsHelp",SendMessageOptions.DontRequireReceiver);
	}
}
