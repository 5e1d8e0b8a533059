using System;
using UnityEngine;

/// <summary>
/// Holds clips for random feedback sounds; looked up by the "RandomSound" tag in UseImageControl.
/// </summary>
public class SoundList : MonoBehaviour
{
	public AudioClip[] clips;
	AudioSource source;

	// Use this for initialization
	void Start ()
	{
		source = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void PlayRandom ()
	{
		// A stored "Sound" value of 0 means sound is on; any other value mutes.
		if (PlayerPrefs.GetInt ("Sound") != 0) return;
		// Range(0, 4) gives 0 to 3, so a sound plays on about one call in four.
		if (UnityEngine.Random.Range (0, 4) != 1) return;
		source.clip = clips [UnityEngine.Random.Range (0, clips.Length)];
		source.loop = false;
		source.volume = 1f;
		source.Play ();
	}
}
