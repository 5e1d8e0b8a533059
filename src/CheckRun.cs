/*
 * On start, hides intro once CheckTermsOfUse is stored nonzero; otherwise deactivates this object
 * and shows intro.
 */
using UnityEngine;

public class CheckRun : MonoBehaviour {
	public GameObject intro;
	void Start () {
		if(PlayerPrefs.GetInt("CheckTermsOfUse",0)!=0) this.intro.SetActive(false);
		else
		{
			this.gameObject.SetActive(false);
			this.intro.SetActive(true);
		}
	}

	void Update () {
	
	}
}
