/*
 * Downloads two pipe-delimited settings texts from the configured addresses and spreads their
 * values across this component and the LoadXmlImage and LoadAdsInApp components on the object
 * named LoadAdsApp. Start sends the first request, and a timer sends the second three seconds
 * later without waiting for the first reply. Each reply is split on '|' into segments, then each
 * segment on '=', and the piece at index 1 is used as the value.
 */
using UnityEngine;
using System.Collections;

public class LoadRemotePolicy : MonoBehaviour {
	
	public string LinkServer;
	public string LinkServerForEnd;
	string StringDataJson;
	public ParentsControl BtPrivacyShow;
	bool CountTime;
	public int loadTime=5;
	public int showTime=2;
	public int caseToUse=2;

	public enum ParentsControl
	{
		Off,
		On
	}
	
	public PolicyControl PolicyShow = PolicyControl.On;

	public enum PolicyControl
	{
		Off,
		On
	}

	// Use this for initialization
	void Awake () {
		// Keeps this object across scene loads, so the parsed flags stay readable after the scene
		// changes.
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
		RequestFromServer ();
		// Although set to repeat, this fires only once, because delayEndDownload cancels every
		// Invoke on this behaviour before it sends the second request.
		InvokeRepeating ("delayEndDownload", 3, 3);
	}
	
	void delayEndDownload(){
		CancelInvoke ();
		RequestFromServer2 ();
		Debug.Log ("DOWNLOAD END");
	}



	public void RequestFromServer2 () {
		WWW Dataset = new WWW(LinkServerForEnd);
		StartCoroutine(WaitForRequestData2(Dataset));
	}
	
	IEnumerator WaitForRequestData2(WWW www)  {
		yield return www;
		
		// On a failed request the text is dropped and nothing is handed on.
		if(www.error == null)
		{
			StringDataJson = www.text;
			ParseDataServerEnd(StringDataJson);
		}
	}
	
	/// <summary>
	/// Needs at least four segments; segments 3 and 2 go, in that order, to LoadXmlImage, and
	/// segments 0 and 1 go to LoadAdsInApp.
	/// </summary>
	void ParseDataServerEnd(string data){
		string[] RootInfo1 = data.Split(new string[] { "|" }, System.StringSplitOptions.None);
		
		string[] InfoJSon1 = RootInfo1[2].Split(new string[] { "=" }, System.StringSplitOptions.None);
		string[] InfoJSon2 = RootInfo1[3].Split(new string[] { "=" }, System.StringSplitOptions.None);
		GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServerEnd(InfoJSon2[1],InfoJSon1[1]);
		
		string[] InfoJSon3 = RootInfo1[0].Split(new string[] { "=" }, System.StringSplitOptions.None);
		string[] InfoJSon4 = RootInfo1[1].Split(new string[] { "=" }, System.StringSplitOptions.None);
		GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServerEnd(InfoJSon3[1],InfoJSon4[1]);
	}

	



	




	public void RequestFromServer () {
		WWW Dataset = new WWW(LinkServer);
		StartCoroutine(WaitForRequestData(Dataset));
	}

	IEnumerator WaitForRequestData(WWW www)  {
		yield return www;
		
		// On error every field keeps its earlier value, so the defaults declared above stay in
		// force.
		if(www.error == null)
		{
			StringDataJson = www.text;
			ParseDataServer(StringDataJson);
		}
	}
	
	/// <summary>
	/// Needs at least nine segments, and segments 2 to 4 must hold integers after '='; otherwise
	/// indexing or int.Parse throws partway and the later assignments are skipped.
	/// </summary>
	void ParseDataServer(string data){
		string[] RootInfo = data.Split(new string[] { "|" }, System.StringSplitOptions.None);
		
		string[] InfoJSon1 = RootInfo[0].Split(new string[] { "=" }, System.StringSplitOptions.None);
		
		string[] InfoJSon2 = RootInfo[1].Split(new string[] { "=" }, System.StringSplitOptions.None);
		string status="on";
		
		
		
		string[] InfoJSon6 = RootInfo[3].Split(new string[] { "=" }, System.StringSplitOptions.None);
		string[] InfoJSon7 = RootInfo[4].Split(new string[] { "=" }, System.StringSplitOptions.None);
		
		
		string[] InfoJSon5 = RootInfo[2].Split(new string[] { "=" }, System.StringSplitOptions.None);
		// Example: segment "a=3" splits into "a" and "3", so caseToUse becomes 3.
		caseToUse=int.Parse(InfoJSon5[1]);
		loadTime=int.Parse(InfoJSon6[1]);
		showTime=int.Parse(InfoJSon7[1]);
		
		
		string[] InfoJSon8 = RootInfo[7].Split(new string[] { "=" }, System.StringSplitOptions.None);
		string[] InfoJSon9 = RootInfo[8].Split(new string[] { "=" }, System.StringSplitOptions.None);
		// Segment 8 is passed before segment 7.
		GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServer(InfoJSon9[1],InfoJSon8[1]);
		
		string[] InfoJSon10 = RootInfo[5].Split(new string[] { "=" }, System.StringSplitOptions.None);
		string[] InfoJSon11 = RootInfo[6].Split(new string[] { "=" }, System.StringSplitOptions.None);
		GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServer(InfoJSon10[1],InfoJSon11[1]);
		
		
		
		// The match is exact and case-sensitive: "x=on" gives On, while "x=ON" gives Off.
		if (InfoJSon1[1].Equals (status)) {
			BtPrivacyShow = LoadRemotePolicy.ParentsControl.On;
		}
		if (!InfoJSon1[1].Equals (status)) {
			BtPrivacyShow = LoadRemotePolicy.ParentsControl.Off;
		}
		
		if (InfoJSon2[1].Equals (status)) {
			PolicyShow = LoadRemotePolicy.PolicyControl.On;
		}
		if (!InfoJSon2[1].Equals (status)) {
			PolicyShow = LoadRemotePolicy.PolicyControl.Off;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
