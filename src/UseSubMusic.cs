using System;
using UnityEngine;

/// <summary>
/// Plays one random clip from the first eight while sound is on, and destroys itself after 2s.
/// </summary>
public class UseSubMusic : MonoBehaviour
{
	public AudioClip[] clips;

	// Use this for initialization
	void Start ()
	{
		// Needs at least eight clips; Range(0, 8) returns 0 to 7.
		audio.clip = clips [UnityEngine.Random.Range (0, 8)];
		audio.loop = false;
		if (PlayerPrefs.GetInt ("Sound") == 0)
			audio.Play ();
		Invoke ("Des", 2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Play ()
	{
	}

	void Des ()
	{
		Destroy (gameObject);
	}
}
