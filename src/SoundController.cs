/*
 * Works as a sound toggle button that stores its state in PlayerPrefs "Sound", where 0 shows the
 * on sprite and 1 shows the off sprite. Any other stored value shows off, and the first click
 * writes 1. SoundBackground reads the same key every frame, so a click takes effect without
 * reloading.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public Sprite on;
	public Sprite off;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound") == 0)
			GetComponent<SpriteRenderer>().sprite = on;
		else
			GetComponent<SpriteRenderer>().sprite = off;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton(){
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			GetComponent<SpriteRenderer>().sprite = on;
			PlayerPrefs.SetInt("Sound",0);
		}
		else{
			GetComponent<SpriteRenderer>().sprite = off;
			PlayerPrefs.SetInt("Sound",1);
		}
	}
}
