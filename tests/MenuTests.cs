/*
 * Tests for the menu flow. Each test builds a small scene with the Scene helpers and runs frames
 * through Host. It then drives the scripts by tapping, sending engine messages or calling them
 * directly. Finally it checks PlayerPrefs, the loaded level name, the opened URL and object state.
 * The static builders set the fields a scene would set in the editor before the first frame runs,
 * so the scripts' start-up code sees them. Within a test, what one step leaves behind, such as
 * accepted terms or the "Level" key, carries into the next build unless Host.Reset runs in
 * between.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Terms, level choice, finishing a level, menu buttons, photo.</summary>
	public class MenuTests : Scene
	{
		/// <summary>
		/// Builds the terms screen: an inactive intro holding an accept button and a read button,
		/// plus the start object, whose CheckRun gets the intro. One frame then runs so CheckRun
		/// can choose which of the two to show.
		/// </summary>
		static CheckRun TermsScene ()
		{
			GameObject intro = Make ("Intro", active: false);
			CheckRun start = Make ("Start").AddComponent<CheckRun> ();
			start.intro = intro;
			Make ("Ok", parent: intro).AddComponent<TermsOfUse> ().ok = true;
			Make ("Read", parent: intro).AddComponent<TermsOfUse> ().url = "http://terms.example/";
			Host.Frame ();
			return start;
		}

		[Fact]
		public void TheTermsShowUntilAcceptedAndTheOtherButtonOpensTheUrl ()
		{
			// With nothing accepted yet, the intro is expected active and the start object hidden.
			CheckRun start = TermsScene ();
			Assert.True (start.intro.activeSelf);
			Assert.False (start.gameObject.activeSelf);
			// Read only opens the URL, while Ok loads the "Intro" level.
			Tap (GameObject.Find ("Read"));
			Assert.Equal ("http://terms.example/", Application.openedURL);
			Tap (GameObject.Find ("Ok"));
			Assert.Equal ("Intro", Application.loadedLevelName);

			// A second build after acceptance, with no reset in between, expects the opposite: the
			// intro stays hidden and the start object is active.
			start = TermsScene ();
			Assert.False (start.intro.activeSelf);
			Assert.True (start.gameObject.activeSelf);
		}

		/// <summary>
		/// Builds three level buttons numbered 1 to 3. Each gets an Animator, which State reads,
		/// and the shared effect. One frame then runs so each LevelController can lock or unlock
		/// itself.
		/// </summary>
		static GameObject[] Levels (GameObject effect)
		{
			GameObject[] levels = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				levels [i] = Make ("Level" + (i + 1));
				levels [i].AddComponent<Animator> ();
				LevelController level = levels [i].AddComponent<LevelController> ();
				level.level = i + 1;
				level.effect = effect;
			}
			Host.Frame ();
			return levels;
		}

		[Fact]
		public void LevelsAboveTheSavedOneAreLockedAndAnOpenOneLoadsTheLoadingScene ()
		{
			// With no saved "Level", level 2 is locked: its collider is off, and tapping it loads
			// nothing, so the level name stays empty.
			GameObject[] levels = Levels (Make ("Sparkle"));
			Assert.False (levels [1].collider2D.enabled);
			Tap (levels [1]);
			Assert.Equal ("", Application.loadedLevelName);

			// After a reset with "Level" set to 2, level 3 is locked and dimmed to alpha 0.7,
			// while level 2 keeps full alpha 1.
			Host.Reset ();
			PlayerPrefs.SetInt ("Level", 2);
			levels = Levels (Make ("Sparkle"));
			Assert.False (levels [2].collider2D.enabled);
			Assert.Equal (0.7f, Alpha (levels [2]));
			Assert.Equal (1f, Alpha (levels [1]));

			// Hovering spawns a clone of the effect. The animation events Jump and SetDefaultState
			// set the Animator's "state" to 1 and back to 0.
			Send (levels [1], "OnMouseEnter");
			Assert.NotNull (GameObject.Find ("Sparkle(Clone)"));
			Send (levels [1], "Jump");
			Assert.Equal (1, State (levels [1]));
			Send (levels [1], "SetDefaultState");
			Assert.Equal (0, State (levels [1]));

			// Tapping an open level stores its number in "Scene" and loads "Loading".
			Tap (levels [1]);
			Assert.Equal (2, PlayerPrefs.GetInt ("Scene"));
			Assert.Equal ("Loading", Application.loadedLevelName);
		}

		/// <summary>
		/// Makes a ButtonController in the given state, with an AudioSource as its source.
		/// </summary>
		static ButtonController Button (string name, ButtonController.State state)
		{
			ButtonController button = Make (name).AddComponent<ButtonController> ();
			button.curentState = state;
			button.source = Source (button.gameObject);
			return button;
		}

		[Fact]
		public void NextUnlocksTheNextLevelAndWaitingAndTheCarFinishTheirScenes ()
		{
			// Next on level 2 with no saved level raises both "Level" and "Scene" to 3 and loads
			// "Loading".
			ButtonController next = Button ("Next", ButtonController.State.Next);
			next.level = 2;
			Host.Frame ();
			Tap (next);
			Assert.Equal ((3, 3, "Loading"), (PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("Scene"), Application.loadedLevelName));

			// WaitingControl raises "Level" from 2 to 3 on its first frame and loads nameScene
			// once its time of 1 second has passed.
			PlayerPrefs.SetInt ("Level", 2);
			WaitingControl waiting = Make ("Waiting").AddComponent<WaitingControl> ();
			waiting.time = 1;
			waiting.nameScene = "Man3";
			Host.Frame ();
			Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
			Host.Wait (1);
			Assert.Equal ("Man3", Application.loadedLevelName);

			// The car gets three points at x 1, 2 and 3, with finish set to the last index. It is
			// expected to face y 180 by 1.35 s and still be on "Man3" at 3.75 s. At 3.95 s it
			// should stand at x 3 with "Loading" loaded.
			XeMove car = Make ("Car").AddComponent<XeMove> ();
			car.points = new[] { Make ("P0"), Make ("P1"), Make ("P2") };
			for (int i = 0; i < 3; i++)
				car.points [i].transform.position = new Vector3 (i + 1, 0, 0);
			car.finish = 2;
			car.cua = 1;
			car.Move ();
			Host.Wait (1.35f);
			Assert.Equal (180, car.transform.rotation.eulerAngles.y);
			Host.Wait (2.4f);
			Assert.Equal ("Man3", Application.loadedLevelName);
			Host.Wait (0.2f);
			Near (new Vector3 (3, 0, 0), car.transform.position);
			Assert.Equal ("Loading", Application.loadedLevelName);
		}

		[Fact]
		public void NextNeverLowersTheLevelAndSkipsLoadingOnceFourAdsWereShown ()
		{
			// The Scene constructor sets MyAdsManager's numAdsShow to 0, so these four
			// interstitials are counted from zero.
			Make ("Ads").AddComponent<MyAdsManager> ();
			for (int i = 0; i < 4; i++)
				MyAdsManager.ShowInterStitial ();
			PlayerPrefs.SetInt ("Level", 5);
			ButtonController next = Button ("Next", ButtonController.State.Next);
			next.level = 2;
			// With "Level" already at 5, Next at level 2 leaves it at 5. After four ads it loads
			// "Man3" directly rather than "Loading".
			Tap (next);
			Assert.Equal ((5, "Man3"), (PlayerPrefs.GetInt ("Level"), Application.loadedLevelName));
		}

		[Fact]
		public void MenuButtonsNavigateSwapPanelsPulseAndEndTheGame ()
		{
			// StartGame loads "ChoseLevel", Home loads "Home" and MoreGame opens
			// MyAdsManager.myURL.
			foreach (var (state, level) in new[] { (ButtonController.State.StartGame, "ChoseLevel"), (ButtonController.State.Home, "Home") }) {
				Tap (Button ("Go", state));
				Assert.Equal (level, Application.loadedLevelName);
			}
			Tap (Button ("More", ButtonController.State.MoreGame));
			Assert.Equal (MyAdsManager.myURL, Application.openedURL);

			// NextState hides obClose, shows obOpen and nextButton, and hides its own button.
			// Close, given the two panels the other way round, swaps them back and passes help to
			// nextHelp.
			ButtonController swap = Button ("Swap", ButtonController.State.NextState);
			swap.obClose = Make ("Closed");
			swap.obOpen = Make ("Opened", active: false);
			swap.nextButton = Make ("NextButton", active: false);
			Tap (swap);
			Assert.False (swap.obClose.activeSelf);
			Assert.True (swap.obOpen.activeSelf && swap.nextButton.activeSelf);
			Assert.False (swap.gameObject.activeSelf);
			ButtonController close = Button ("Close", ButtonController.State.Close);
			close.obClose = swap.obOpen;
			close.obOpen = swap.obClose;
			close.nextHelp = Listener ("Help");
			Tap (close);
			Assert.True (swap.obClose.activeSelf && Helped (close.nextHelp));
			Assert.False (swap.obOpen.activeSelf);

			// Objects tagged "Banh" and "Cam" exist before the first frame, and the "Cake" one is
			// checked after the tap. Hovering scales the button to 1.2 and exiting undoes that.
			ButtonController end = Button ("End", ButtonController.State.EndGame);
			end.obClose = Make ("Plate");
			end.obOpen = Make ("Table");
			end.nextButton = swap.nextButton;
			end.nextButton.SetActive (false);
			Make ("Cake", "Banh");
			Make ("Cam", "Cam");
			Host.Frame ();
			Send (end, "OnMouseEnter");
			Near (new Vector3 (1.2f, 1.2f, 1), end.transform.localScale);
			Send (end, "OnMouseExit");
			// IsHelp starts a pulse, so after 0.25 s the y scale exceeds 1.05. NotHelp then holds
			// the scale where it stands.
			Send (end, "IsHelp");
			Host.Wait (0.25f);
			Assert.True (end.transform.localScale.y > 1.05f);
			Send (end, "NotHelp");
			Vector3 held = end.transform.localScale;
			Host.Wait (0.25f);
			Assert.Equal (held, end.transform.localScale);

			// Tapping EndGame hides its renderer, collider and nextButton. After 2.1 s the cake is
			// at (-0.11, -0.94, 0) and nextButton is shown again.
			Tap (end);
			Assert.False (end.renderer.enabled || end.collider2D.enabled);
			Assert.False (end.nextButton.activeSelf);
			Host.Wait (2.1f);
			Near (new Vector3 (-0.11f, -0.94f, 0), GameObject.Find ("Cake").transform.position);
			Assert.True (end.nextButton.activeSelf);
		}

		[Fact]
		public void CaptureShowsThePictureSaveWritesAPngAndNextImageCycles ()
		{
			// Capture is expected to put a texture as wide as rt (8) into the Photo sprite, show
			// the shadow and leave the main camera's targetTexture null.
			Camera camera = MainCamera ();
			GameObject frame = Make ("Frame");
			ImageControl picture = frame.AddComponent<ImageControl> ();
			picture.duplicate = Make ("Photo", parent: frame);
			picture.shadow = Make ("Shadow", parent: frame, active: false);
			ButtonController capture = Button ("Capture", ButtonController.State.Capture);
			capture.rt = new RenderTexture (8, 6, 24);
			capture.obOpen = frame;
			Tap (capture);
			Sprite photo = picture.duplicate.GetComponent<SpriteRenderer> ().sprite;
			Assert.Equal (8, photo.texture.width);
			Assert.True (picture.shadow.activeSelf);
			Assert.Null (camera.targetTexture);

			ButtonController save = Button ("Save", ButtonController.State.Save);
			save.obClose = Make ("Tools");
			save.nextHelp = Button ("Share", ButtonController.State.Home).gameObject;
			// Save writes a PNG to /mnt/sdcard. Files already there are excluded so the single new
			// one can be found, read and deleted. Its first four bytes must match the start of the
			// PNG signature.
			Directory.CreateDirectory ("/mnt/sdcard");
			string[] before = Directory.GetFiles ("/mnt/sdcard", "*.png");
			Tap (save);
			string file = Directory.GetFiles ("/mnt/sdcard", "*.png").Except (before).Single ();
			byte[] png = File.ReadAllBytes (file);
			File.Delete (file);
			Assert.Equal (new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take (4));
			// Save also passes help to the share button and hides the tools panel.
			Assert.True (Helped (save.nextHelp));
			Assert.False (save.obClose.activeSelf);

			// UseNextImage steps through the two sprites of obOpen's UseImageControl and wraps
			// after the last, so taps show index 0, 1 and then 0 again.
			Sprite[] images = { new Sprite (), new Sprite () };
			ButtonController cycle = Button ("Cycle", ButtonController.State.UseNextImage);
			cycle.level = 2;
			cycle.obOpen = Make ("Board");
			cycle.obOpen.AddComponent<UseImageControl> ().sprite = images;
			foreach (int shown in new[] { 0, 1, 0 }) {
				Tap (cycle);
				Assert.Same (images [shown], cycle.obOpen.GetComponent<SpriteRenderer> ().sprite);
			}
		}
	}
}
