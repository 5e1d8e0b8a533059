using UnityEngine;

/// <summary>
/// Plays once on the first Update after each activation; OnDisable resets that and stops the sound.
/// </summary>
public class PlaySourceOnActive : MonoBehaviour {

	public AudioSource source;
	bool check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(check==false)
		{
			check = true;
			Play();
		}
	}
	void OnDisable()
	{
		check = false;
		source.Stop();
	}
	void Play(){
		if(PlayerPrefs.GetInt("Sound") == 0)
			source.Play();
	}
}
