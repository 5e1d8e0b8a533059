using UnityEngine;

/// <summary>
/// Keeps the two values LoadRemotePolicy hands on from the server.
/// </summary>
public class LoadAdsInApp : MonoBehaviour {

	public string a;
	public string b;

	public void ParseDataServer(string a, string b){
		this.a = a;
		this.b = b;
	}

	// The end request replaces them.
	public void ParseDataServerEnd(string a, string b){
		ParseDataServer(a, b);
	}
}
