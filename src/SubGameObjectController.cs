/*
 * Manages a group of sub objects: it reveals them all once checkOb is active while checkActive is
 * set, shows single ones by index, and puts a help marker on the first active one. ActiveBox hides
 * subs shrunk to a scale x of 0.1 or less and turns colliders on for the rest; DeActiveBox turns
 * them off.
 */
using UnityEngine;

public class SubGameObjectController : MonoBehaviour
{
	public GameObject[] subs;
	public bool checkActive = false;
	public GameObject checkOb;
	public GameObject obHelp;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Active clears checkActive, so the reveal happens once until checkActive is set again.
		if (checkActive && checkOb.activeSelf) {
			Active ();
		}
		for (int i = 0; i < subs.Length; i++) {
			if (subs [i] == null) return;
			if (subs [i].activeSelf)
				return;
		}
	}

	public void ShowNext (int i)
	{
		subs [i].SetActive (true);
	}

	void Active ()
	{
		for (int i = 0; i < subs.Length; i++) {
			subs [i].SetActive (true);
		}
		checkActive = false;
	}

	public void IsHelp ()
	{
		// ActiveBox runs first so shrunk subs are hidden before the search and the marker skips
		// them.
		ActiveBox ();
		for (int i = 0; i < subs.Length; i++) {
			if (subs [i].activeSelf) {
				obHelp.SetActive (true);
				obHelp.transform.position = subs [i].transform.position;
				break;
			}
		}
	}

	public void HiddenHelp ()
	{
		obHelp.SetActive (false);
	}

	public void EndHelp ()
	{
		obHelp.transform.position = checkOb.transform.position;
	}

	public void ActiveBox ()
	{
		for (int i = 0; i < subs.Length; i++) {
			// A sub shrunk by a tween, for example to a scale x of 0.05, counts as used and is
			// hidden.
			if (subs [i].transform.localScale.x <= 0.1f) {
				subs [i].SetActive (false);
			}
			if (subs [i].activeSelf) {
				subs [i].collider2D.enabled = true;
			}
		}
	}

	public void DeActiveBox ()
	{
		for (int i = 0; i < subs.Length; i++) {
			if (subs [i].activeSelf) {
				subs [i].collider2D.enabled = false;
			}    
		}
	}

}
