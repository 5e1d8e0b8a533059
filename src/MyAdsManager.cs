using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class MyAdsManager : MonoBehaviour
{
	static BannerView  bannerView;
	static AdRequest request;
	public static InterstitialAd interstitial;
	static int numAdsShow;
	public static bool firstPlay;
	
	static bool created=false;
	
	static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	static string INTERSTITITALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	public static string myURL = "market://search?q=pub:Example+Games";
	
	public static int GetNumAdsShow(){
		return numAdsShow;
	}
	
	public static void ShowMoreGame(){
		Application.OpenURL (myURL);
	}
	
	
	void Awake()
	{
		// bannerView is static, so only the first instance creates and loads the banner and
		// interstitial; later instances skip setup.
		if(bannerView!=null)
			return;
		
		// SmartBanner at the top; the banner is hidden again in Start until ShowBanner is called.
		bannerView = new BannerView(BANNERID,AdSize.SmartBanner,AdPosition.Top);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		
		interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest request2 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request2);
	}
	
	void Start () {
		HideBanner ();
	}
	
	void NextScreen(){
		Application.LoadLevel("Home");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	/// <summary>
	/// Skipped in the editor; outside it this needs Awake to have run, since bannerView starts
	/// null.
	/// </summary>
	public static void ShowBanner(){
		if (Application.isEditor)
			return;
		bannerView.Show();
	}
	
	public static void HideBanner(){
		if (Application.isEditor)
			return;
		bannerView.Hide();
	}
	
	
	
	
	/// <summary>
	/// Shows and counts the ad only while numAdsShow is below 4 and the ad has finished loading;
	/// otherwise the call does nothing.
	/// </summary>
	public static void ShowInterStitial(){
		
		if (Application.isEditor)
			return;
		
		if(numAdsShow<4 && interstitial.IsLoaded()){
			interstitial.Show();
			numAdsShow++;
		}
	}
	
	
	/// <summary>
	/// A shown interstitial cannot be reused, so closing it releases it and builds and loads a fresh
	/// one with the same handler attached.
	/// </summary>
	public void HandleInterstitialClosed(object sender, EventArgs args){
		interstitial.OnAdClosed -= HandleInterstitialClosed;
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest request2 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request2);
		Debug.Log("close called");
	}
	
	void OnDestroy() {
		if (Application.isEditor)
			return;	}
	
	
	
}
