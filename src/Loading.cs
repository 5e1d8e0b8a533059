/*
 * Runs the loading screen. Start reads loadTime, showTime and caseToUse from LoadRemotePolicy on
 * "LoadAdsApp" and branches on caseToUse. Case 1 tries an interstitial, then shows the canvas and
 * counts seconds. Case 2 counts seconds, tries an ad once showTime is reached, and leaves at
 * loadTime. Case 3 tries an ad and leaves at once. Leaving goes through Next, which loads "Man"
 * plus the "Scene" value. Ads are tried only while fewer than four have been shown.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	GameObject canvasPause;
	int loadTime = 5;
	int showTime = 2;
	int caseToUse = 2;
	/// <summary>
	/// Case 2 starts at -1 because docase2 runs one count at once, which brings it to 0. Case 1
	/// starts at 0, and its first tick comes after one second.
	/// </summary>
	int timeSpend = -1;	

	// Use this for initialization
	void Start () {
		MyAdsManager.HideBanner();
		loadTime = GameObject.Find ("LoadAdsApp").GetComponent<LoadRemotePolicy> ().loadTime;
		showTime = GameObject.Find ("LoadAdsApp").GetComponent<LoadRemotePolicy> ().showTime;
		caseToUse = GameObject.Find ("LoadAdsApp").GetComponent<LoadRemotePolicy> ().caseToUse;

		GameObject.Find ("ImageLoad").GetComponent<Animator> ().enabled = false;
		switch(caseToUse){
		case 1:
			timeSpend = 0;
			docase1();
			break;
		case 2:
			timeSpend = -1;
			docase2();
		break;
		
		case 3:
			timeSpend = -1;
			docase3();
			break;
		}
	}

	void loadingCase(){
		timeSpend++;
		Debug.Log("timer "+timeSpend);
		if(timeSpend >= loadTime){
			// Stops the repeating tick before the scene change so it cannot call Next again.
			CancelInvoke();
			Next();
		}
	}
	
	public void startCaseone () {
		canvasPause.SetActive(true);
		// Animator speed is inversely tied to loadTime, so loadTime 5 gives speed 0.4.
		float re = 2.0f/loadTime;
		Debug.Log("animationShow "+re);
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().speed = re;
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().enabled = true;
		InvokeRepeating("loadingCase", 1,1);
	}

	void docase1(){		
		canvasPause = GameObject.Find ("Canvas");
		canvasPause.SetActive(false);
		
		if (MyAdsManager.GetNumAdsShow() < 4) {
			Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if (MyAdsManager.interstitial.IsLoaded ()) {
				// The canvas and the count start half a second later, after the interstitial has
				// been asked to show.
				Invoke("startCaseone",.5f);
				MyAdsManager.ShowInterStitial();
			} else {
				startCaseone();
			}
		} else {
			startCaseone();
		}
	}

	void docase2(){		
		float re = 2.0f/loadTime;
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().speed = re;
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().enabled = true;
		doLoadingCount();
		if(loadTime == 0){
			if (MyAdsManager.GetNumAdsShow() < 4) {
				if (MyAdsManager.interstitial.IsLoaded ()) {
					CancelInvoke();
					MyAdsManager.ShowInterStitial();
				} else {
					Next();
				}
			} else {
				Next();
			}
		}else{
		InvokeRepeating("doLoadingCount", 1,1);
		}
		
		
	}
	
	void docase3(){	
		GameObject.Find ("Canvas").SetActive(false);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			if (MyAdsManager.interstitial.IsLoaded ()) {
				MyAdsManager.ShowInterStitial();				
			} else {
			}
		} else {
		}
		Next();
	}

	void ShowInterStitial() {
		// Loads the next scene first, then shows the ad. CancelInvoke stops any further ticks from
		// retrying.
		if (MyAdsManager.GetNumAdsShow() < 4 && MyAdsManager.interstitial.IsLoaded ()) {
			CancelInvoke();
			Next();
			MyAdsManager.ShowInterStitial();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void doLoadingCount(){
		timeSpend++;
		// With loadTime 5 and showTime 2, the ticks give 0, 1, 2 and so on. From 2 onward, each
		// tick tries an ad, and at 5 the scene loads.
		if(timeSpend>=loadTime){
			Debug.Log("Done Loading");
			CancelInvoke();
			Next();
		}
		if(timeSpend>=showTime){
			ShowInterStitial();
		}
	}

	
	
	public void Next(){
		Application.LoadLevel("Man"+PlayerPrefs.GetInt("Scene",1));
	}
	void OnDestroy(){
	}
}
