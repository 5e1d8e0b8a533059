/*
 * Checks the small motion and dialog scripts by sampling positions, scales, animator states and
 * sorting orders at set times. The scripts include hints that slide or pulse, a button whose image
 * bounces, dialogs that ease in or drop and return, a drifting cloud and a slider that moves only
 * vertically. Helper scripts for layers, pressed states, effects and reveals are checked too.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Hints, dialogs and the small motion scripts.</summary>
	public class HintTests : Scene
	{
		[Fact]
		public void HintsSlideAndPulseButtonsBounceDialogsEaseInAndDriftersReturn ()
		{
			MainCamera ();
			HelpControl slide = Make ("Slide").AddComponent<HelpControl> ();
			slide.drap = true;
			slide.x = 2;
			HelpControl pulse = Make ("Pulse").AddComponent<HelpControl> ();
			GameObject button = Make ("Button"), image = Make ("Image", parent: button);
			button.AddComponent<EffectButton> ().img = image.transform;
			DialogController dialog = Make ("Dialog").AddComponent<DialogController> ();
			dialog.begin = new Vector3 (0, 9, 0);
			dialog.timeMove = 0.5f;
			DialogController1 popup = Make ("Popup").AddComponent<DialogController1> ();
			popup.end = new Vector3 (0, 1, 0);
			RanControl cloud = Make ("Cloud").AddComponent<RanControl> ();
			cloud.x = 1;
			GameObject slider = Make ("Slider");
			slider.AddComponent<Noisoi> ();
			Host.Frame ();
			// The dialog starts at begin; with timeMove 0.5 it has reached the origin by 0.75 s.
			Near (dialog.begin, dialog.transform.position);
			Send (button, "OnMouseEnter");
			// On hover the image rises above 0.25 by 0.15 s and is back at 0 by 0.75 s.
			Host.Wait (0.15f);
			Assert.True (image.transform.localPosition.y > 0.25f);
			Host.Wait (0.6f);
			// The slide hint reaches x 2 by 0.75 s and is back at the origin by 1.5 s. By 0.75 s
			// the pulse hint has grown past 1.01.
			Near (new Vector3 (2, 0, 0), slide.transform.position);
			Assert.True (pulse.transform.localScale.x > 1.01f);
			Near (Vector3.zero, image.transform.localPosition);
			Near (Vector3.zero, dialog.transform.position);
			Host.Wait (0.75f);
			Near (Vector3.zero, slide.transform.position);
			Near (popup.end, popup.transform.position);
			// Deactivating the popup returns it to the origin.
			popup.gameObject.SetActive (false);
			Near (Vector3.zero, popup.transform.position);
			// The cloud is past x 4 at 1.5 s and back below x 1 a second later.
			Assert.True (cloud.transform.position.x > 4);
			Host.Wait (1);
			Assert.True (cloud.transform.position.x < 1);

			// The slider takes the drag's y but keeps x at 0.
			Drag (slider, new Vector3 (4, 3, 0));
			Near (new Vector3 (0, 3, 0), slider.transform.position);
		}

		[Fact]
		public void DialogsDropAndReturnAndTheSmallScriptsDoWhatTheySay ()
		{
			GameObject menu = Make ("Menu", "OpenOrClose"), shelf = Make ("Shelf"), open = Make ("Open");
			menu.AddComponent<UseSubGameobject> ();
			open.SetActive (false);
			ShowDialog show = Make ("Show", parent: menu).AddComponent<ShowDialog> ();
			show.obClose = shelf;
			show.obOpen = open;
			Make ("Close", parent: open).AddComponent<CloseDialog> ();
			Host.Frame ();
			// The menu is moved to y -4 before the tap. After the tap the show collider is off,
			// and by 1.1 s the shelf is at y -2 and open is active. Closing hides open; by 1.6 s
			// the menu is back at the origin and the collider is on again.
			menu.transform.position = new Vector3 (0, -4, 0);
			Tap (show);
			Assert.False (show.collider2D.enabled);
			Host.Wait (1.1f);
			Near (new Vector3 (0, -2, 0), shelf.transform.position);
			Assert.True (open.activeSelf);
			Tap (open.transform.GetChild (0));
			Assert.False (open.activeSelf);
			Host.Wait (1.6f);
			Near (Vector3.zero, menu.transform.position);
			Assert.True (show.collider2D.enabled);

			GameObject spark = Make ("Spark");
			spark.AddComponent<TimeLife> ();
			SetLayer layer = Make ("Layer").AddComponent<SetLayer> ();
			layer.orderLayer = 3;
			GameObject top = Make ("Top");
			top.AddComponent<SortingLayer> ();
			// SortingLayer sets order 7 before any frame, while SetLayer's order 3 appears only
			// after a frame.
			Assert.Equal (7, top.renderer.sortingOrder);
			GameObject press = Make ("Press");
			Make ("Pressed", parent: press, active: false);
			press.AddComponent<ActiveSub> ();
			GameObject toy = Make ("Toy"), door = Make ("Door");
			door.AddComponent<Animator> ();
			door.AddComponent<AnimationController> ();
			door.AddComponent<ActionWithObject> ().interactive = toy;
			toy.AddComponent<PlayEffect> ().effect = Make ("Pop");
			SubGameObjectController reveal = Make ("Reveal").AddComponent<SubGameObjectController> ();
			reveal.subs = new[] { Make ("Hidden", active: false) };
			reveal.checkActive = true;
			reveal.checkOb = toy;
			Host.Frame ();
			Assert.Equal (3, layer.renderer.sortingOrder);
			Assert.True (reveal.subs [0].activeSelf);
			Send (press, "OnMouseDown");
			Assert.True (press.transform.GetChild (0).gameObject.activeSelf);
			Release (press);
			Assert.False (press.transform.GetChild (0).gameObject.activeSelf);
			// PlayAni with 2 sets the door state to 2. After the toy's toggles and a frame, the
			// door is in state 1.
			door.SendMessage ("PlayAni", 2);
			Assert.Equal (2, State (door));
			toy.SetActive (false);
			toy.SetActive (true);
			toy.SetActive (false);
			// Renaming the found copy leaves none under that name, so the toy's toggles spawned
			// exactly one Pop copy.
			Assert.NotNull (GameObject.Find ("Pop(Clone)"));
			GameObject.Find ("Pop(Clone)").name = "Popped";
			Assert.Null (GameObject.Find ("Pop(Clone)"));
			// TimeLife has destroyed the spark by 1.5 s.
			Host.Wait (1.5f);
			Assert.Null (GameObject.Find ("Spark"));
			Host.Frame ();
			Assert.Equal (1, State (door));
			Make ("Lamp").AddComponent<PlayEffect> ().effect = Make ("Flash");
			// No Flash copy exists after Home loads.
			Application.LoadLevel ("Home");
			Assert.Null (GameObject.Find ("Flash(Clone)"));
		}
	}
}
