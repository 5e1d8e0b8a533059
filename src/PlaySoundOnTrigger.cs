using UnityEngine;

/// <summary>
/// Plays its sound on each contact with a checkTag object while sound is on.
/// </summary>
public class PlaySoundOnTrigger : MonoBehaviour {

	public AudioSource source;
	public string checkTag;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == checkTag && PlayerPrefs.GetInt("Sound") == 0)
			source.Play();		
	}
}
