/*
 * Tests the quit dialog. CameraFollow on the main camera toggles the dialog on Escape, and
 * StartDialog pauses time and audio and slides its panel from local y 5 to 0. The YesNoController
 * buttons either close the dialog or request quitting. showQuitDialog reads its yes/no answer from
 * Console input here.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>The quit dialog and the pause.</summary>
	public class QuitDialogTests : Scene
	{
		[Fact]
		public void EscapeOpensThePausedDialogNoClosesItAndOnlyYesQuits ()
		{
			Camera camera = MainCamera ();
			CameraFollow follow = camera.gameObject.AddComponent<CameraFollow> ();
			GameObject dialog = Make ("Dialog", active: false);
			StartDialog pause = dialog.AddComponent<StartDialog> ();
			pause.sub = Make ("Panel", parent: dialog);
			pause.sub.transform.localPosition = new Vector3 (0, 5, 0);
			pause.yes = Make ("Yes", parent: pause.sub);
			pause.yes.AddComponent<YesNoController> ().yes = true;
			pause.no = Make ("No", parent: pause.sub);
			pause.no.AddComponent<YesNoController> ();
			follow.action = dialog;
			Host.Frame ();
			// The expected aspect is 5/3.
			Assert.Equal (1.6666666f, camera.aspect);

			Input.keyDown = KeyCode.Escape;
			// Two frames run after Escape before the dialog is checked open.
			Host.Frame ();
			Host.Frame ();
			Assert.True (dialog.activeSelf);
			Assert.Equal (0, Time.timeScale);
			Assert.True (AudioListener.pause);
			// After 1.1 s the panel has slid to the local origin. No closes the dialog, puts the
			// panel back at y 5 and resumes time and audio.
			Host.Wait (1.1f);
			Near (Vector3.zero, pause.sub.transform.localPosition);

			Tap (pause.no);
			Assert.False (dialog.activeSelf);
			Assert.Equal (1, Time.timeScale);
			Assert.False (AudioListener.pause);
			Near (new Vector3 (0, 5, 0), pause.sub.transform.localPosition);

			// A second Escape while the dialog is open closes it.
			Input.keyDown = KeyCode.Escape;
			Host.Frame ();
			Assert.True (dialog.activeSelf);
			Input.keyDown = KeyCode.Escape;
			Host.Frame ();
			Assert.False (dialog.activeSelf);

			TextReader input = Console.In;
			// The first prompt reads "NO" and does not quit, and the second reads "YES" and does.
			// Console.In is restored afterwards.
			Console.SetIn (new StringReader ("NO\nYES\n"));
			follow.showQuitDialog ();
			Assert.False (Application.quitRequested);
			follow.showQuitDialog ();
			Assert.True (Application.quitRequested);
			Console.SetIn (input);

			Application.quitRequested = false;
			Input.keyDown = KeyCode.Escape;
			Host.Frame ();
			Tap (pause.yes);
			Assert.True (Application.quitRequested);
		}
	}
}
