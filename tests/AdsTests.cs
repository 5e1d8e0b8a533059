/*
 * Checks the ad flow around the loading screen: which loading case shows an interstitial, how long
 * each case waits before loading the level, the cap of four interstitials, and how the dress-up
 * end button trades the banner for menus. LoadingScene and EndButton build each scene through the
 * shared Scene helpers. Each test then advances frames or time and asserts on the banner, the
 * static ad count and the loaded level.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>The loading screen and the ads.</summary>
	public class AdsTests : Scene
	{
		/// <summary>
		/// Builds a loading scene for the given case and returns the image animator. The Scene key
		/// is set to 2 before Loading is added, and the tests expect that to end in level Man2. The
		/// banner is shown first, so a test can see whether Loading hides it.
		/// </summary>
		static Animator LoadingScene (int caseToUse)
		{
			LoadRemotePolicy policy = LoadAdsApp ();
			policy.caseToUse = caseToUse;
			Make ("Ads").AddComponent<MyAdsManager> ();
			Make ("Canvas");
			Animator image = Make ("ImageLoad").AddComponent<Animator> ();
			Host.Frame ();
			PlayerPrefs.SetInt ("Scene", 2);
			MyAdsManager.ShowBanner ();
			Make ("Loading").AddComponent<Loading> ();
			Host.Frame ();
			return image;
		}

		[Fact]
		public void LoadingHidesTheBannerAndShowsTheAdAtShowTimeThenLoadsTheLevel ()
		{
			// Case 2 hides the banner at once. The level is still empty at 1.5 s and Man2 is
			// loaded by 2.0 s, with one interstitial counted.
			LoadingScene (2);
			Assert.False (BannerShown ());
			Host.Wait (1.5f);
			Assert.Equal ("", Application.loadedLevelName);
			Host.Wait (0.5f);
			Assert.Equal ("Man2", Application.loadedLevelName);
			Assert.Equal (1, MyAdsManager.GetNumAdsShow ());
		}

		[Fact]
		public void AfterFourAdsLoadingCountsTheWholeLoadTimeWithoutAnAd ()
		{
			// Four interstitials are counted before the loading screen starts. The count stays at
			// 4 afterwards, so Loading shows none and waits its whole time: still unloaded at 4.5
			// s, loaded by 5.0 s.
			Make ("Ads").AddComponent<MyAdsManager> ();
			for (int i = 0; i < 4; i++)
				MyAdsManager.ShowInterStitial ();
			LoadingScene (2);
			Host.Wait (4.5f);
			Assert.Equal ("", Application.loadedLevelName);
			Host.Wait (0.5f);
			Assert.Equal ("Man2", Application.loadedLevelName);
			Assert.Equal (4, MyAdsManager.GetNumAdsShow ());
		}

		[Fact]
		public void CaseOneOffersTheAdWithTheCanvasHiddenThenAnimatesForLoadTime ()
		{
			// Case 1 hides the Canvas and counts an ad at once. By 0.5 s the Canvas is back and
			// the image animator is enabled at speed 0.4. Man2 loads between 5.4 s and 5.6 s.
			Animator image = LoadingScene (1);
			Assert.Null (GameObject.Find ("Canvas"));
			Assert.Equal (1, MyAdsManager.GetNumAdsShow ());
			Host.Wait (0.5f);
			Assert.NotNull (GameObject.Find ("Canvas"));
			Assert.True (image.enabled);
			Assert.Equal (0.4f, image.speed);
			Host.Wait (4.9f);
			Assert.Equal ("", Application.loadedLevelName);
			Host.Wait (0.2f);
			Assert.Equal ("Man2", Application.loadedLevelName);
		}

		[Fact]
		public void CaseThreeLoadsAtOnce ()
		{
			// Case 3 has already loaded Man2 by the time LoadingScene returns, with one ad
			// counted.
			LoadingScene (3);
			Assert.Equal ("Man2", Application.loadedLevelName);
			Assert.Equal (1, MyAdsManager.GetNumAdsShow ());
		}

		[Fact]
		public void TheAdsAreMadeOnceTheBannerFollowsRequestsAndAtMostFourInterstitialsShow ()
		{
			Make ("Ads").AddComponent<MyAdsManager> ();
			Host.Frame ();
			Assert.False (BannerShown ());
			MyAdsManager.ShowBanner ();
			Assert.True (BannerShown ());
			MyAdsManager.HideBanner ();
			Assert.False (BannerShown ());

			// A second manager must keep the existing interstitial, so the interstitial is
			// compared by reference.
			InterstitialAd first = MyAdsManager.interstitial;
			Make ("Ads").AddComponent<MyAdsManager> ();
			Assert.Same (first, MyAdsManager.interstitial);
			// A CameraFollow with showbanner set shows the banner within one frame.
			MainCamera ().gameObject.AddComponent<CameraFollow> ().showbanner = true;
			Host.Frame ();
			Assert.True (BannerShown ());

			// Five requests meet the cap of four: the interstitial reports loaded after each one,
			// but only four are counted.
			for (int i = 0; i < 5; i++) {
				MyAdsManager.ShowInterStitial ();
				Assert.True (MyAdsManager.interstitial.IsLoaded ());
			}
			Assert.Equal (4, MyAdsManager.GetNumAdsShow ());
			MyAdsManager.ShowMoreGame ();
			Assert.Equal (MyAdsManager.myURL, Application.openedURL);
		}

		/// <summary>A dress-up end button tapped once, with the banner shown.</summary>
		static ButtonDressup EndButton (string checkLink)
		{
			// checkLink goes to LoadAdsApp. A server answering ok at that address gives the
			// connected behaviour; null gives none.
			LoadAdsApp (checkLink: checkLink);
			Make ("Ads").AddComponent<MyAdsManager> ();
			MainCamera ().gameObject.AddComponent<FullScreen> ();
			Host.Frame ();
			MyAdsManager.ShowBanner ();
			GameObject dress = Make ("Dress");
			dress.AddComponent<UseImageControl> ().sprite = new[] { new Sprite (), new Sprite () };
			ButtonDressup end = Make ("End").AddComponent<ButtonDressup> ();
			end.isEnd = true;
			end.preItem = dress;
			end.level = 1;
			end.menu1 = Make ("Menu1", active: false);
			end.menu2 = Make ("Menu2", active: false);
			Host.Frame ();
			Tap (end);
			return end;
		}

		[Fact]
		public void TheEndButtonSwapsTheBannerForTheMenusOnceWhenConnected ()
		{
			// The server answers ok at ping, so the tap takes the connected path: the banner is
			// hidden, FullScreen.EnableBanner is cleared and both menus are shown.
			using (Server server = new Server ()) {
				server.texts ["ping"] = "ok";
				ButtonDressup end = EndButton (server.url + "ping");
				Assert.False (BannerShown ());
				Assert.False (GameObject.Find ("Main Camera").GetComponent<FullScreen> ().EnableBanner);
				Assert.True (end.menu1.activeSelf && end.menu2.activeSelf);

				// A second tap, after hiding a menu, showing the banner again and waiting a
				// second, changes nothing, so the swap happens once only.
				end.menu1.SetActive (false);
				MyAdsManager.ShowBanner ();
				Host.Wait (1);
				Tap (end);
				Assert.True (BannerShown ());
				Assert.False (end.menu1.activeSelf);
			}
		}

		[Fact]
		public void TheEndButtonDoesNothingWithoutAConnection ()
		{
			// Without a link the tap leaves the banner, FullScreen.EnableBanner and both menus as
			// they were.
			ButtonDressup end = EndButton (null);
			Assert.True (BannerShown ());
			Assert.True (GameObject.Find ("Main Camera").GetComponent<FullScreen> ().EnableBanner);
			Assert.False (end.menu1.activeSelf || end.menu2.activeSelf);
		}
	}
}
