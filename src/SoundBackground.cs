/*
 * Plays background music on an object kept across scene loads. Start plays source if Sound is 0.
 * Update then polls Sound every frame, playing the attached audio when it turns 0 and pausing it
 * when it turns 1. checkPlay makes each change act only once.
 */
using UnityEngine;

public class SoundBackground : MonoBehaviour {
	public AudioSource source;
	bool checkPlay;
	void Awake()
	{
		// Keeps this object and its music alive when Application.LoadLevel switches scenes.
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			source.Play();		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Sound") == 0 && checkPlay == false)
		{
			if(audio != null)
				audio.Play();
			checkPlay = true;
		}
		
		if(PlayerPrefs.GetInt("Sound") == 1 && checkPlay == true)
		{
			if(audio != null)
				audio.Pause();
			checkPlay = false;
		}
	}
}
