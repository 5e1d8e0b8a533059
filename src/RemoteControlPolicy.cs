/*
 * Shows or hides a privacy button and a policy popup from the flags held by LoadRemotePolicy and
 * the connection state reported by TestConnect, both looked up on the LoadAdsApp object.
 */
using UnityEngine;

public class RemoteControlPolicy : MonoBehaviour {
	LoadRemotePolicy RemoteCtrl;
	TestConnect TestConnect;
	public GameObject BtPrivacy;	
	public GameObject PopUpPolicy_destroy;
	public GameObject PopUpPolicy2_dontDestroy;
	

	void Awake () {

				if (GameObject.Find ("LoadAdsApp") != null) {
						RemoteCtrl = GameObject.Find ("LoadAdsApp").GetComponent<LoadRemotePolicy> ();
						TestConnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
				}
				
				// The flags are read once here; if the reply is not parsed yet, the defaults
				// apply, so the button is hidden (Off is the first enum value) and the popup is
				// shown.
				if (RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off) {
						BtPrivacy.SetActive (false);
				} else {
						BtPrivacy.SetActive (true);
				}
				
				
				if (RemoteCtrl.PolicyShow == LoadRemotePolicy.PolicyControl.Off) {
						if (PopUpPolicy_destroy != null) {
								PopUpPolicy_destroy.SetActive (false);
						}
				} else {
						if (PopUpPolicy_destroy != null) {
								PopUpPolicy_destroy.SetActive (true);
						}
				}

		
		}

		// Use this for initialization
		void Start () {
				
		
	}
		
	
	void ShowPopup () {
		PopUpPolicy2_dontDestroy.SetActive (true);
	}

	/// <summary>
	/// Re-checked every frame, so the button follows later flag changes and loss of connection; the
	/// popup is only set in Awake.
	/// </summary>
	void Update () {
		
				if (!TestConnect.InternetConnect () || !TestConnect.Connected) {
						if (BtPrivacy.activeInHierarchy)
								BtPrivacy.SetActive (false);
				}
				if (TestConnect.InternetConnect () && TestConnect.Connected && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.On) {
						if (!BtPrivacy.activeInHierarchy)
								BtPrivacy.SetActive (true);
				}
				if (TestConnect.Connected && RemoteCtrl.BtPrivacyShow == LoadRemotePolicy.ParentsControl.Off) {
						if (BtPrivacy.activeInHierarchy)
								BtPrivacy.SetActive (false);
				}
			
		}
}
