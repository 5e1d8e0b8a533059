/*
 * Checks feeding: Thinkcontroller shows a picture of one wanted food, and tapping a different food
 * makes the character cry. Dragging the wanted food to the mouth feeds it, and once all three
 * foods are fed, endGame fires.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Feeding the character the items it thinks of.</summary>
	public class FeedingTests : Scene
	{
		[Fact]
		public void OnlyTheWantedItemIsFedAnotherMakesTheCharacterCryAndAllFedEndsTheGame ()
		{
			MainCamera ();
			GameObject kid = Make ("Kid", "Char");
			CharacterController character = kid.AddComponent<CharacterController> ();
			character.obMeu = Make ("Cry", active: false);
			character.meu = character.cuoi = Source (kid);
			GameObject mouth = Make ("Mouth", "Mouth");
			Thinkcontroller think = Make ("Bubble").AddComponent<Thinkcontroller> ();
			Sprite[] pictures = { new Sprite (), new Sprite (), new Sprite () };
			think.item = Make ("Thought");
			think.item.AddComponent<UseImageControl> ().sprite = pictures;
			think.coutHelp = 3;
			think.endGame = Listener ("End");
			think.listItem = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				ItemController food = Make ("Food" + i).AddComponent<ItemController> ();
				food.transform.position = new Vector3 (i, -2, 0);
				food.checkTag = "Mouth";
				food.messTrigger = "ActionTake";
				food.obHelp = Make ("Hint" + i);
				food.obNext = think.gameObject;
				food.source = Source (food.gameObject);
				food.effect = Make ("Yum");
				think.listItem [i] = food.gameObject;
			}
			// A fixed seed keeps the order of wanted foods the same between runs.
			Random.seed = 3;
			Host.Frame ();
			think.Show ();
			for (int round = 0; round < 3; round++) {
				Host.Wait (6.1f);
				// The shown picture's index in pictures is the wanted food's index. The next
				// index, with 2 wrapping to 0, gives another food to tap if that food is still
				// active.
				int wanted = System.Array.IndexOf (pictures, think.item.GetComponent<SpriteRenderer> ().sprite);
				GameObject food = think.listItem [wanted], other = think.listItem [(wanted + 1) % 3];
				if (other.activeSelf) {
					Tap (other);
					Assert.True (character.obMeu.activeSelf);
					// The cry is gone by 2.1 s, and the wrong food has stayed at its start
					// position (index, -2).
					Host.Wait (2.1f);
					Assert.False (character.obMeu.activeSelf);
					Near (other.transform.position, new Vector3 ((wanted + 1) % 3, -2, 0));
				}
				Assert.True (food.activeSelf);
				Drag (food, new Vector3 (5, 5, 0));
				Near (new Vector3 (5, 5, 0), food.transform.position);
				Touch (food, mouth);
				Release (food);
				// The fed food is inactive by 1.5 s after release. endGame fires only after the
				// third food, within a further 2.1 s.
				Host.Wait (1.5f);
				Assert.False (food.activeSelf);
				Assert.False (Helped (think.endGame));
			}
			Host.Wait (2.1f);
			Assert.True (Helped (think.endGame));
		}
	}
}
