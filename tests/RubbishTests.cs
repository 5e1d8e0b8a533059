/*
 * Tests dragging seven rubbish items into a bin. All items share one hint, which points at the
 * spot while an item is dragged and at the next item once one is dropped. Touching the bin lifts
 * its lid to local y 0.5. On release the item flies in within 0.8 s, the lid closes and the item
 * hides. After the seventh item, help passes to the next listener, the bin hint hides and the bin
 * returns to the origin within 1.6 s.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Clearing rubbish into the bin.</summary>
	public class RubbishTests : Scene
	{
		[Fact]
		public void DroppedRubbishFliesIntoTheBinHelpMovesOnAndTheSeventhSendsTheBinHome ()
		{
			MainCamera ();
			GameObject pile = Make ("Pile"), next = Listener ("Next");
			SubGameObjectController rubbish = pile.AddComponent<SubGameObjectController> ();
			rubbish.obHelp = Make ("Hint");
			rubbish.checkOb = Make ("Spot");
			rubbish.checkOb.transform.position = new Vector3 (6, 0, 0);
			// checkIndex 7 matches the item count, and the Scene constructor resets the static
			// DrapController.indexCheck to 0.
			rubbish.subs = new GameObject[7];
			for (int i = 0; i < 7; i++) {
				rubbish.subs [i] = Make ("Rac" + i, "Rac", pile);
				rubbish.subs [i].transform.position = new Vector3 (i, -3, 0);
				DrapController item = rubbish.subs [i].AddComponent<DrapController> ();
				item.currenHelp = DrapController.TypeHelp.Rac;
				item.tag = "Thung";
				item.mess = "Rac";
				item.checkIndex = 7;
				item.listBox = new[] { item.collider2D };
				item.obHelp = rubbish.obHelp;
				item.obNext = next;
			}
			GameObject bin = Make ("Bin", "Thung");
			ThungracControll thung = bin.AddComponent<ThungracControll> ();
			thung.tag = "Rac";
			thung.lap = Make ("Lid", parent: bin);
			thung.locationVao = Make ("Mouth");
			thung.help = Make ("BinHint");
			thung.effect = Make ("Dust");
			thung.source = Source (bin);
			Host.Frame ();
			bin.transform.position = new Vector3 (3, 3, 0);

			for (int i = 0; i < 7; i++) {
				GameObject item = rubbish.subs [i];
				Drag (item, bin.transform.position);
				Near (rubbish.checkOb.transform.position, rubbish.obHelp.transform.position);
				Touch (item, bin);
				Near (new Vector3 (0, 0.5f, 0), thung.lap.transform.localPosition);
				Release (item);
				Host.Wait (0.8f);
				Assert.False (item.activeSelf);
				Assert.Equal (Vector3.zero, thung.lap.transform.localPosition);
				if (i < 6)
					Near (rubbish.subs [i + 1].transform.position, rubbish.obHelp.transform.position);
			}
			Assert.True (Helped (next));
			Assert.False (thung.help.activeSelf);
			Host.Wait (1.6f);
			Near (Vector3.zero, bin.transform.position);

			// A RacController stays where it was released, at (1, 2, 0), even after the pointer
			// moves on.
			GameObject can = Make ("Can");
			can.AddComponent<RacController> ();
			Drag (can, new Vector3 (1, 2, 0));
			Release (can);
			Input.mousePosition = new Vector3 (5, 5, 0);
			Host.Frame ();
			Near (new Vector3 (1, 2, 0), can.transform.position);
		}
	}
}
