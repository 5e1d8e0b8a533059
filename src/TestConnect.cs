using UnityEngine;
using System.Collections;

public class TestConnect : MonoBehaviour {

	public string LinkCheck;
	public bool Connected;

	// Use this for initialization
	void Start () {
		WWW Dataset = new WWW(LinkCheck);
		StartCoroutine(WaitForRequest(Dataset));
	}

	// Connected once the link answers without error.
	IEnumerator WaitForRequest(WWW www)  {
		yield return www;
		
		if(www.error == null)
		{
			Connected = true;
		}
	}

	/// <summary>
	/// Whether the device has a network at all.
	/// </summary>
	public bool InternetConnect () {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
