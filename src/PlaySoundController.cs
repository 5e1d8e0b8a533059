/*
 * Plays source after a delay or on demand, but only while Sound is 0. Setting isNowPlay starts a
 * one-shot timer that plays after time seconds. Play and Stop act immediately.
 */
using UnityEngine;

public class PlaySoundController : MonoBehaviour {

	public AudioSource source;
	public bool isNowPlay;
	public float time;
	float sec;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isNowPlay)
		{
			// Both sec and isNowPlay are cleared after playing, so setting isNowPlay again
			// restarts the full delay. For example, with time 2 the sound plays about two seconds
			// later.
			sec+=Time.deltaTime;
			if(sec>=time)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					source.Play();
				isNowPlay = false;
				sec = 0;
			}
		}
	}
	public void Play(){
		if(PlayerPrefs.GetInt("Sound") == 0)
			source.Play();
	}

	public void Stop(){
		if(PlayerPrefs.GetInt("Sound") == 0)
			source.Stop();
	}
}
