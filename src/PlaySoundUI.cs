using UnityEngine;

/// <summary>
/// Plays a click sound on press when sound is on.
/// </summary>
public class PlaySoundUI : MonoBehaviour {

	public AudioSource source;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			source.Play();
		}
	}
}
