/*
 * Starts the lesson by moving the Char-tagged object, or the inspector character when none is
 * found, to its chosen spot. Learn plays the sound when Sound is 0 and calls End after timeDelay,
 * which shows the start help and sends Char back to its default spot.
 */
using System;
using UnityEngine;

public class Temp : MonoBehaviour
{
	public AudioSource source;
	public float timeDelay;
	public GameObject obStartHelp;
	public GameObject charater;

	void Start ()
	{
		GameObject ob = GameObject.FindGameObjectWithTag ("Char");
		if (ob == null) {
			charater.SetActive (true);
			charater.GetComponent<UseObject> ().MoveAction ();
		} else {
			ob.GetComponent<UseObject> ().MoveAction ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Learn ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0)
			source.Play ();
		Invoke ("End", timeDelay);
	}

	public void End ()
	{
		if (obStartHelp != null) {
			obStartHelp.SetActive (true);
			obStartHelp.SendMessage ("IsHelp", SendMessageOptions.DontRequireReceiver);
		}
		// Char is looked up again by tag, so a tagged object must exist by then.
		GameObject.FindGameObjectWithTag ("Char").GetComponent<UseObject> ().MoveDefault ();
	}
}
