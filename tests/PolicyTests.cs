/*
 * Tests for the remote settings. Server answers each path with a fixed text, or 404, and
 * LoadAdsApp builds the object holding LoadRemotePolicy, TestConnect, LoadXmlImage and
 * LoadAdsInApp. The settings text is pipe-separated key=value pairs, expected to be applied after
 * one frame. The end link's values are expected to replace the first ones after 3 seconds.
 * RemoteControlPolicy on the home scene shows or hides the privacy button according to the setting
 * and the connection.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>The remote settings and what they show.</summary>
	public class PolicyTests : Scene
	{
		/// <summary>
		/// Nine fields; a text with only three of them is expected to change nothing.
		/// </summary>
		const string Policy = "privacy=on|policy=off|case=3|load=4|show=1|ads1=A5|ads2=B6|xml1=C7|xml2=D8";

		[Fact]
		public void TheSettingsAreFetchedHandedOnAndShownWhileConnected ()
		{
			using (Server server = new Server ()) {
				server.texts ["policy"] = Policy;
				server.texts ["end"] = "e0=E0|e1=F1|e2=G2|e3=H3";
				server.texts ["ping"] = "ok";
				// The xml1 and xml2 values go to LoadXmlImage b and a, and ads1 and ads2 go to
				// LoadAdsInApp a and b. After 3 s the end text gives xml a, b the values of e3, e2
				// and ads a, b those of e0, e1.
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				LoadRemotePolicy policy = LoadAdsApp (server.url + "policy", server.url + "end", server.url + "ping");
				Host.Frame ();
				Assert.Equal (LoadRemotePolicy.ParentsControl.On, policy.BtPrivacyShow);
				Assert.Equal (LoadRemotePolicy.PolicyControl.Off, policy.PolicyShow);
				Assert.Equal (new[] { 3, 4, 1 }, new[] { policy.caseToUse, policy.loadTime, policy.showTime });
				LoadXmlImage xml = policy.GetComponent<LoadXmlImage> ();
				LoadAdsInApp ads = policy.GetComponent<LoadAdsInApp> ();
				Assert.Equal (("D8", "C7", "A5", "B6"), (xml.a, xml.b, ads.a, ads.b));
				Host.Wait (3);
				Assert.Equal (("H3", "G2", "E0", "F1"), (xml.a, xml.b, ads.a, ads.b));

				// The privacy button shows at once and stays while the network is reachable. It
				// hides on the frame after reachability becomes NotReachable.
				Application.LoadLevel ("Home");
				RemoteControlPolicy control = Home ();
				Assert.True (control.BtPrivacy.activeSelf);
				Assert.False (control.PopUpPolicy_destroy.activeSelf);
				Host.Frame ();
				Assert.True (control.BtPrivacy.activeSelf);
				Application.internetReachability = NetworkReachability.NotReachable;
				Host.Frame ();
				Assert.False (control.BtPrivacy.activeSelf);

				// With a check link the server answers with 404, the button is shown on wake but
				// hidden after one frame, even with privacy On.
				Host.Reset ();
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				LoadAdsApp (checkLink: server.url + "missing").BtPrivacyShow = LoadRemotePolicy.ParentsControl.On;
				control = Home ();
				Assert.True (control.BtPrivacy.activeSelf);
				Host.Frame ();
				Assert.False (control.BtPrivacy.activeSelf);
			}
		}

		/// <summary>The privacy button and policy popup of the home scene, set before the script wakes.</summary>
		static RemoteControlPolicy Home ()
		{
			GameObject home = Make ("Home", active: false);
			RemoteControlPolicy control = home.AddComponent<RemoteControlPolicy> ();
			control.BtPrivacy = Make ("Privacy", parent: home);
			control.PopUpPolicy_destroy = Make ("Popup", parent: home);
			home.SetActive (true);
			return control;
		}

		/// <summary>Fetches the text (null: the request fails) with the settings set to other values first.</summary>
		static LoadRemotePolicy Fetch (Server server, string text)
		{
			// A null text leaves the "policy" path without an entry, so the request gets a 404.
			if (text != null)
				server.texts ["policy"] = text;
			LoadRemotePolicy policy = LoadAdsApp (server.url + "policy", server.url + "end");
			// These preset values are set before the frame so the test can tell whether the fetch
			// overwrote them.
			policy.caseToUse = 1;
			policy.BtPrivacyShow = LoadRemotePolicy.ParentsControl.On;
			Host.Frame ();
			return policy;
		}

		[Fact]
		public void AFailedOrShortRequestKeepsTheValuesAndOnlyTheExactOnSwitchesOn ()
		{
			using (Server server = new Server ()) {
				// After a failed request, caseToUse stays 1, privacy stays On and PolicyShow is
				// On.
				LoadRemotePolicy failed = Fetch (server, null);
				Assert.Equal (1, failed.caseToUse);
				Assert.Equal (LoadRemotePolicy.ParentsControl.On, failed.BtPrivacyShow);
				Assert.Equal (LoadRemotePolicy.PolicyControl.On, failed.PolicyShow);

				Host.Reset ();
				// A three-field text also keeps the preset values, yet the end link still applies
				// after 3 s.
				LoadRemotePolicy shortText = Fetch (server, "privacy=off|policy=off|case=3");
				Assert.Equal (1, shortText.caseToUse);
				Assert.Equal (LoadRemotePolicy.ParentsControl.On, shortText.BtPrivacyShow);
				server.texts ["end"] = "e0=E0|e1=F1|e2=G2|e3=H3";
				Host.Wait (3);
				Assert.Equal ("H3", shortText.GetComponent<LoadXmlImage> ().a);

				Host.Reset ();
				// Privacy turns on only for the exact "on": "On" gives Off, while the other fields
				// still apply.
				LoadRemotePolicy capital = Fetch (server, Policy.Replace ("privacy=on", "privacy=On"));
				Assert.Equal (3, capital.caseToUse);
				Assert.Equal (LoadRemotePolicy.ParentsControl.Off, capital.BtPrivacyShow);
			}
		}
	}
}
