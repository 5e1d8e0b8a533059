/*
 * Checks dressing up: buttons that spawn copies of an item, which follow the pointer onto a slot
 * with the same tag, and a picker that dresses every part. It also covers parts that take a
 * carried item's image, a mat that cycles ids, and tags that keep a dress and a top from showing
 * together. Every wearable shares the three-sprite clothes array, so each check compares by
 * reference with clothes[0], [1] or [2].
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Dressing up.</summary>
	public class DressUpTests : Scene
	{
		static readonly Sprite[] clothes = { new Sprite (), new Sprite (), new Sprite () };

		static UseImageControl Wearable (string name, string tag = "Untagged", GameObject parent = null)
		{
			UseImageControl image = Make (name, tag, parent).AddComponent<UseImageControl> ();
			image.sprite = clothes;
			return image;
		}

		static Sprite Shown (GameObject g) { return g.GetComponent<SpriteRenderer> ().sprite; }

		/// <summary>The newest copy, renamed so that the next one can be found.</summary>
		static GameObject Spawned (string name)
		{
			GameObject copy = GameObject.Find (name + "(Clone)");
			copy.name = "Worn";
			return copy;
		}

		[Fact]
		public void AButtonSpawnsTheNextItemWhichFollowsThePointerOntoItsSlotAndAPickDressesEveryPart ()
		{
			MainCamera ();
			Make ("UI", "UI").AddComponent<SubGameObjectController> ().subs = new GameObject[0];
			UseImageControl shirt = Wearable ("Shirt", "ao");
			shirt.gameObject.AddComponent<ItemMan1> ().effect = Make ("Stars");
			ButtonDressup button = Make ("Shirts").AddComponent<ButtonDressup> ();
			button.preItem = shirt.gameObject;
			button.level = 2;
			Host.Frame ();
			// With level 2 the spawned copies show clothes[1], then [2], then [1] again. A tap
			// right after a spawn makes no copy, so the test waits 0.8 s between spawns.
			Tap (button);
			GameObject worn = Spawned ("Shirt");
			Assert.Same (clothes [1], Shown (worn));
			Tap (button);
			Assert.Null (GameObject.Find ("Shirt(Clone)"));
			Host.Wait (0.8f);
			Tap (button);
			Assert.Same (clothes [2], Shown (Spawned ("Shirt")));
			Host.Wait (0.8f);
			Tap (button);
			Assert.Same (clothes [1], Shown (Spawned ("Shirt")));

			// The worn copy follows the mouse. Touching a slot tagged ao and letting go snaps it
			// onto the slot, destroys the slot and spawns the Stars effect.
			Input.mousePosition = new Vector3 (2, 2, 0);
			Host.Frame ();
			Near (Input.mousePosition, worn.transform.position);
			GameObject slot = Make ("Slot", "ao");
			slot.transform.position = new Vector3 (4, 1, 0);
			Touch (worn, slot);
			Input.mousePosition = Vector3.zero;
			Host.Frame ();
			Near (new Vector3 (4, 1, 0), worn.transform.position);
			Assert.Null (GameObject.Find ("Slot"));
			Assert.NotNull (GameObject.Find ("Stars(Clone)"));

			// A pick with index 2 sets every sub of the NenController body to clothes[2].
			GameObject body = Make ("Body");
			body.AddComponent<NenController> ().sub = new[] { Wearable ("Arm").gameObject, Wearable ("Leg").gameObject };
			PickItem pick = Make ("Swatch").AddComponent<PickItem> ();
			pick.obRun = body;
			pick.index = 2;
			pick.effect = Make ("Flash");
			Tap (pick);
			Assert.Same (clothes [2], Shown (GameObject.Find ("Arm")));
			Assert.Same (clothes [2], Shown (GameObject.Find ("Leg")));
		}

		[Fact]
		public void ThePartTakesTheThirdImageTheMatCyclesItsIdsAndADressAndATopNeverShowTogether ()
		{
			GameObject sound = Make ("Voices", "RandomSound");
			sound.AddComponent<SoundList> ().clips = new[] { new AudioClip () };
			Source (sound);
			GameObject ui = Make ("UI");
			ui.AddComponent<SubGameObjectController> ().subs = new GameObject[0];
			UseImageControl doll = Wearable ("Doll", "ao");
			Make ("Bare", parent: doll.gameObject);
			Itemman13 part = doll.gameObject.AddComponent<Itemman13> ();
			part.effect = Make ("Stars");
			part.sourceRd = sound;
			part.ui = ui;
			UseImageControl carried = Wearable ("Carried", "ao");
			carried.id = 2;
			Host.Frame ();
			// The first touch from carried, whose id is 2, hides the doll's Bare child. By the
			// third touch the doll shows clothes[2] and carried is destroyed.
			Touch (carried, doll);
			Assert.False (doll.transform.GetChild (0).gameObject.activeSelf);
			Touch (carried, doll);
			Touch (carried, doll);
			Assert.Same (clothes [2], Shown (doll.gameObject));
			Assert.Null (GameObject.Find ("Carried"));

			ShowMat mat = Wearable ("Mat").gameObject.AddComponent<ShowMat> ();
			mat.level = 2;
			mat.preTT = Wearable ("Pattern").gameObject;
			Host.Frame ();
			// With level 2, three taps spawn Pattern copies with ids 1, 2 and 0, while the mat
			// shows clothes 2, 0 and 1.
			foreach ((int id, int shown) in new[] { (1, 2), (2, 0), (0, 1) }) {
				Tap (mat);
				Assert.Equal (id, Spawned ("Pattern").GetComponent<UseImageControl> ().id);
				Assert.Same (clothes [shown], Shown (mat.gameObject));
			}

			GameObject top = Wearable ("Top", "ao").gameObject, trousers = Make ("Trousers", "quan");
			// Doll carries the ao tag, like Top, and is removed before the dress checks.
			Object.Destroy (doll.gameObject);
			UseImageControl dress = Wearable ("Dress", "vay");
			dress.effect = top.GetComponent<UseImageControl> ().effect = Make ("Stars2");
			Make ("Tag", parent: dress.gameObject);
			Make ("Tag", parent: top);
			GameObject hanger = Make ("Hanger", "vay");
			hanger.transform.position = new Vector3 (1, 1, 0);
			Host.Frame ();
			// EndMove after touching a hanger tagged vay snaps the dress onto it, destroys the
			// hanger and hides the ao and quan objects. EndMove on the top reverses this.
			Touch (dress, hanger);
			Send (dress, "EndMove");
			Near (new Vector3 (1, 1, 0), dress.transform.position);
			Assert.Null (GameObject.Find ("Hanger"));
			Assert.False (top.renderer.enabled || trousers.renderer.enabled);
			Assert.True (dress.renderer.enabled);
			Send (top, "EndMove");
			Assert.True (top.renderer.enabled && trousers.renderer.enabled);
			Assert.False (dress.renderer.enabled);

			// After SetIndex(1) the sprite is null until Hidden and a frame show clothes[1],
			// partly transparent.
			dress.SetIndex (1);
			Assert.Null (Shown (dress.gameObject));
			Send (dress, "Hidden");
			Host.Frame ();
			Assert.Same (clothes [1], Shown (dress.gameObject));
			Assert.True (Alpha (dress.gameObject) < 1);

			Itemman12 sparkle = Make ("Sparkle", "ao").AddComponent<Itemman12> ();
			sparkle.effect = Make ("Glitter");
			Make ("Tip", parent: sparkle.gameObject).transform.position = new Vector3 (2, 0, 0);
			// Touching the sparkle spawns Glitter at its Tip child's position, (2, 0, 0).
			Touch (top, sparkle);
			Near (new Vector3 (2, 0, 0), GameObject.Find ("Glitter(Clone)").transform.position);
		}
	}
}
