// The engine's part of starting the game: it loads the first level, builds the menu scenes from the
// real scripts (the play scenes are not written), runs the frames and hands the player's taps and
// keys on, one command a line from standard input. The first argument is the policy server's link.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Null when no first argument or an empty one is given; handed to LoadRemotePolicy and
	/// TestConnect when Home is built.
	/// </summary>
	static string link;
	static string built;
	/// <summary>
	/// Points at the quit dialog of the last Home built, so Report can tell whether it shows.
	/// </summary>
	static GameObject quitDialog;
	/// <summary>
	/// The lines Report printed last, index by index; it starts empty, so the first report prints
	/// every non-empty line.
	/// </summary>
	static string[] seen = new string[0];

	static void Main (string[] args)
	{
		link = args.Length > 0 && args [0] != "" ? args [0] : null;
		// Without a link, reachability stays at its default, NotReachable.
		if (link != null)
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.LoadLevel ("Home");
		// The first frame builds Home, wakes and starts its scripts, then reports.
		Frames (1);
		string line;
		float seconds;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			// Only the first space splits, so "tap Main Camera" gives "tap" and "Main Camera".
			string[] words = line.Trim ().Split (' ', 2);
			// Find sees only active objects, so tapping Yes while the dialog is hidden prints the
			// help line instead.
			if (words [0] == "tap" && words.Length > 1 && GameObject.Find (words [1]) != null) {
				Host.Tap (GameObject.Find (words [1]));
				Frames (1);
			} else if (words [0] == "key" && words.Length > 1 && words [1] == "Escape") {
				// Host.Frame clears keyDown at its end, so the key counts for that one frame.
				Input.keyDown = KeyCode.Escape;
				Frames (1);
			} else if (words [0] == "wait" && words.Length > 1 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				// At 60 frames a second, "wait 0.5" gives 30 frames; "wait 0" rounds to 0 yet
				// still runs one frame, since Frames is a do-while.
				Frames ((int)Math.Round (seconds * 60));
			} else {
				Console.WriteLine ("say: tap NAME, key Escape, wait SECONDS or quit");
			}
		}
	}

	/// <summary>Frames of 1/60 s; a level a script loaded is built before the next frame.</summary>
	static void Frames (int count)
	{
		do {
			Build ();
			Host.Frame ();
			// A level loaded during this frame is built before Report, so quitDialog and the
			// report belong to that level.
			Build ();
			Report ();
		} while (--count > 0 && !Application.quitRequested);
	}

	static void Report ()
	{
		string[] now = {
			"level: " + Application.loadedLevelName,
			"Sound: " + PlayerPrefs.GetInt ("Sound"),
			"Level: " + PlayerPrefs.GetInt ("Level", 1),
			"Scene: " + PlayerPrefs.GetInt ("Scene", 1),
			"quit dialog: " + (quitDialog != null && quitDialog.activeInHierarchy ? "shown" : "hidden"),
			Application.quitRequested ? "the game quits" : ""
		};
		// Comparing by index works because the array always has the same entries in the same
		// order; the empty last entry is never printed.
		for (int i = 0; i < now.Length; i++)
			if (now [i] != "" && (i >= seen.Length || now [i] != seen [i]))
				Console.WriteLine (now [i]);
		seen = now;
	}

	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		// Host.Tap reaches only objects with an enabled collider, so every object gets one.
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<Collider2D> ();
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static void Build ()
	{
		// Each level name is built once per load.
		if (built == Application.loadedLevelName)
			return;
		built = Application.loadedLevelName;
		switch (built) {
		case "Home":
			Home ();
			break;
		case "ChoseLevel":
			for (int i = 1; i <= 3; i++) {
				GameObject level = Make ("Level" + i);
				level.AddComponent<Animator> ();
				level.AddComponent<LevelController> ().level = i;
			}
			break;
		case "Loading":
			Make ("Canvas");
			Make ("ImageLoad").AddComponent<Animator> ();
			Make ("Loading").AddComponent<Loading> ();
			break;
		default:
			Console.WriteLine (built + " is a play scene, which is not written here");
			break;
		}
	}

	static void Home ()
	{
		// Made only when no active object of that name exists, so one still alive from an earlier
		// load is not doubled.
		if (GameObject.Find ("LoadAdsApp") == null) {
			GameObject app = Make ("LoadAdsApp");
			app.AddComponent<LoadRemotePolicy> ().LinkServer = link;
			app.AddComponent<TestConnect> ().LinkCheck = link;
			app.AddComponent<LoadXmlImage> ();
			app.AddComponent<LoadAdsInApp> ();
		}
		if (GameObject.Find ("Music") == null) {
			GameObject music = Make ("Music");
			music.AddComponent<SoundBackground> ().source = music.AddComponent<AudioSource> ();
		}
		Make ("Ads").AddComponent<MyAdsManager> ();
		SoundController sound = Make ("Sound").AddComponent<SoundController> ();
		sound.on = new Sprite { name = "sound on" };
		sound.off = new Sprite { name = "sound off" };
		Make ("Play").AddComponent<ButtonController> ().curentState = ButtonController.State.StartGame;

		quitDialog = Make ("QuitDialog");
		// Hidden before StartDialog is added, so its Awake and OnEnable wait until the dialog is
		// first shown.
		quitDialog.SetActive (false);
		StartDialog dialog = quitDialog.AddComponent<StartDialog> ();
		dialog.sub = Make ("Panel", quitDialog);
		// Set after parenting, so the offset is from the dialog.
		dialog.sub.transform.localPosition = new Vector3 (0, 5, 0);
		dialog.yes = Make ("Yes", dialog.sub);
		dialog.yes.AddComponent<YesNoController> ().yes = true;
		dialog.no = Make ("No", dialog.sub);
		dialog.no.AddComponent<YesNoController> ();
		GameObject camera = Make ("Main Camera");
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraFollow> ().action = quitDialog;
	}
}
