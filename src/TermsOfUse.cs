using UnityEngine;

public class TermsOfUse : MonoBehaviour {
	public bool ok;
	public GameObject exitDialog;
	public string url;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseUpAsButton()
	{
		// The ok button remembers the acceptance and goes to "Intro"; the other button opens url.
		if(ok)
		{
			PlayerPrefs.SetInt("CheckTermsOfUse",1);
			Application.LoadLevel("Intro");
		}
		else
		{
			Application.OpenURL(url);
		}
	}
}
