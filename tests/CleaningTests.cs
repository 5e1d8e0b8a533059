/*
 * Checks the cleaning tools: DrapController tools that follow the pointer and count touches on
 * Dirt objects, ActionControl and ActionController actions, erasers, tappable bugs and a water
 * jet. Tool and Action build a tool with its own collider, a hint and an obNext listener that
 * starts inactive. Passed reads Helped on that listener, which is how each test sees a tool
 * finish. DrapController.indexCheck and ActionControl.indexCheck are static and are checked after
 * a tool finishes, and Host.Reset separates the parts of one test.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>The cleaning tools and what they clean.</summary>
	public class CleaningTests : Scene
	{
		/// <summary>
		/// The hint starts at beginHelp and moves to endHelp while the tool is dragged. mess,
		/// checkIndex and the Dirt tag choose what the tool counts.
		/// </summary>
		static DrapController Tool (DrapController.TypeHelp kind, string mess, int checkIndex)
		{
			MainCamera ();
			GameObject g = Make ("Tool");
			Make ("Nozzle", parent: g);
			g.AddComponent<Animator> ();
			DrapController tool = g.AddComponent<DrapController> ();
			tool.currenHelp = kind;
			tool.mess = mess;
			tool.tag = "Dirt";
			tool.checkIndex = checkIndex;
			tool.listBox = new[] { g.collider2D };
			tool.obAction = new GameObject[0];
			tool.obHelp = Make ("Hint");
			tool.obNext = Listener ("NextTool");
			tool.obNext.SetActive (false);
			tool.startHelp = true;
			tool.beginHelp = new Vector3 (1, 0, 0);
			tool.endHelp = new Vector3 (5, 0, 0);
			tool.effect = Make ("Bubbles");
			Host.Frame ();
			return tool;
		}

		/// <summary>
		/// A Dirt-tagged target with an inactive Clean child, which cleaning turns on.
		/// </summary>
		static ItemControl Dirt (string name)
		{
			GameObject dirt = Make (name, "Dirt");
			Make ("Clean", parent: dirt, active: false);
			return dirt.AddComponent<ItemControl> ();
		}

		static bool Passed (DrapController tool) { return Helped (tool.obNext); }

		[Fact]
		public void TheBrushFollowsThePointerSnapsBackAndPassesHelpOnOnceEveryStainIsGone ()
		{
			DrapController brush = Tool (DrapController.TypeHelp.Keo, "Banchai", 2);
			ItemControl[] stains = { Dirt ("Stain1"), Dirt ("Stain2") };
			// The hint sits at beginHelp, moves to endHelp during the drag, and goes back to
			// beginHelp when release returns the brush to the origin.
			Near (brush.beginHelp, brush.obHelp.transform.position);
			Drag (brush, new Vector3 (3, 3, 0));
			Near (new Vector3 (3, 3, 0), brush.transform.position);
			Near (brush.endHelp, brush.obHelp.transform.position);
			Release (brush);
			Near (Vector3.zero, brush.transform.position);
			Near (brush.beginHelp, brush.obHelp.transform.position);

			// With checkIndex 2, twelve touches clean the first stain (renderer off, Clean child
			// on) and leave indexCheck at 1 without passing. Cleaning the second stain passes,
			// deactivates the brush and resets indexCheck to 0.
			Drag (brush, new Vector3 (3, 3, 0));
			for (int i = 0; i < 12; i++)
				Touch (brush, stains [0]);
			Assert.False (stains [0].renderer.enabled);
			Assert.True (stains [0].transform.GetChild (0).gameObject.activeSelf);
			Assert.Equal (1, DrapController.indexCheck);
			Assert.False (Passed (brush));
			for (int i = 0; i < 12; i++)
				Touch (brush, stains [1]);
			Assert.True (Passed (brush));
			Assert.False (brush.gameObject.activeSelf);
			Assert.Equal (0, DrapController.indexCheck);
		}

		[Fact]
		public void TheSprayCountsElevenSpotsWhateverItsTargetAndTheMopOneFloor ()
		{
			// The spray gets checkIndex 3 yet passes only after the eleventh spot, so for this
			// mess the count does not follow checkIndex. Two touches per spot turn on that spot's
			// Clean child, and at the end the tool's first child and its collider are off.
			DrapController spray = Tool (DrapController.TypeHelp.Keo, "Binhphun", 3);
			Drag (spray, new Vector3 (2, 2, 0));
			for (int i = 0; i < 11; i++) {
				Assert.False (Passed (spray));
				ItemControl spot = Dirt ("Spot" + i);
				Touch (spray, spot);
				Touch (spray, spot);
				Assert.True (spot.transform.GetChild (0).gameObject.activeSelf);
			}
			Assert.True (Passed (spray));
			Assert.False (spray.transform.GetChild (0).gameObject.activeSelf || spray.collider2D.enabled);

			Host.Reset ();
			// The mop, with checkIndex 5, cleans its single floor within nine touches and passes.
			// After release it is back at the origin by 1.6 s.
			DrapController mop = Tool (DrapController.TypeHelp.Keo, "Launha", 5);
			Drag (mop, new Vector3 (2, 2, 0));
			ItemControl floor = Dirt ("Floor");
			for (int i = 0; i < 9; i++)
				Touch (mop, floor);
			Assert.False (floor.renderer.enabled);
			Assert.True (floor.transform.GetChild (0).gameObject.activeInHierarchy);
			Assert.True (Passed (mop));
			Release (mop);
			Host.Wait (1.6f);
			Near (Vector3.zero, mop.transform.position);
		}

		[Fact]
		public void KillCountsOnlyWhileHeldDropsTheBugAndTheMultiHintFindsTheFirstOpenAction ()
		{
			// Net and bug both use the Net tag, so the bug's checkTag matches. A touch before any
			// drag only makes the bug visible and enables its collider. While dragged, the multi
			// hint goes to the first obAction whose renderer is on, skipping hidden. The next
			// touch passes, and the bug is destroyed within 1.6 s.
			DrapController net = Tool (DrapController.TypeHelp.Multi, "Kill", 1);
			GameObject hidden = Make ("Hidden"), open = Make ("Open");
			hidden.renderer.enabled = false;
			open.transform.position = new Vector3 (4, 4, 0);
			net.obAction = new[] { hidden, open };
			ItemControl bug = Dirt ("Bug");
			net.gameObject.tag = bug.checkTag = "Net";
			bug.renderer.enabled = false;
			Touch (net, bug);
			Assert.True (bug.renderer.enabled);
			Assert.True (bug.collider2D.enabled);
			Drag (net, Vector3.zero);
			Near (open.transform.position, net.obHelp.transform.position);
			Touch (net, bug);
			Assert.True (Passed (net));
			Host.Wait (1.6f);
			Assert.Null (GameObject.Find ("Bug"));
		}

		[Fact]
		public void TheShowerFadesWhatItTouchesAndTheDryerRunsItsAnimationAtItsSpot ()
		{
			// Foam touched by the shower is inactive by 2.2 s, and the tool has passed.
			DrapController shower = Tool (DrapController.TypeHelp.Keo, "PhunNuoc2", 1);
			ItemControl foam = Dirt ("Foam");
			Drag (shower, Vector3.zero);
			Touch (shower, foam);
			Host.Wait (2.2f);
			Assert.False (foam.gameObject.activeSelf);
			Assert.True (Passed (shower));

			// With mess RunAnimation, a touch moves the tool to actionPos, sets animator state 1
			// and turns its collider off.
			shower.gameObject.SetActive (true);
			shower.mess = "RunAnimation";
			shower.actionPos = new Vector3 (0, 4, 0);
			Touch (shower, Dirt ("Hair"));
			Near (shower.actionPos, shower.transform.position);
			Assert.Equal (1, State (shower));
			Assert.False (shower.collider2D.enabled);
		}

		/// <summary>
		/// Builds an ActionControl on top of a Tool with the DrapController disabled, and reuses
		/// that tool's obNext listener for Passed.
		/// </summary>
		static ActionControl Action (ActionControl.TypeHelp kind, ActionControl.State state, string mess)
		{
			ActionControl action = Tool (DrapController.TypeHelp.Keo, "", 0).gameObject.AddComponent<ActionControl> ();
			action.GetComponent<DrapController> ().enabled = false;
			action.currenHelp = kind;
			action.curentState = state;
			action.messTrigger = mess;
			action.checkTag = "Dirt";
			action.obHelp = Make ("Hint2");
			action.obNext = action.GetComponent<DrapController> ().obNext;
			action.obAction = new[] { Make ("Foam") };
			action.source = Source (action.gameObject);
			Host.Frame ();
			return action;
		}

		static bool Passed (ActionControl action) { return Helped (action.obNext); }

		[Fact]
		public void ActionDragsCountSixSpraysFadeTheTouchedObjectAndTapsChangeOrHide ()
		{
			// After Bath loads, Passed must stay false through the first five touches, whatever
			// the touch made before the load did. The sixth touch passes and indexCheck ends at 0.
			Touch (Action (ActionControl.TypeHelp.Keo3, ActionControl.State.Dacbiet, "Lausan"), Dirt ("Spot"));
			Application.LoadLevel ("Bath");
			ActionControl shower = Action (ActionControl.TypeHelp.Keo3, ActionControl.State.Dacbiet, "Lausan");
			Drag (shower, new Vector3 (2, 2, 0));
			Assert.False (shower.obHelp.activeSelf);
			for (int i = 0; i < 6; i++) {
				Assert.False (Passed (shower));
				Touch (shower, Dirt ("Spot" + i));
			}
			Assert.True (Passed (shower));
			Assert.Equal (0, ActionControl.indexCheck);

			Host.Reset ();
			// After 1 s the touched mud's alpha is below 0.6 and the mud is still active. By 2.2 s
			// the mud and the hose are both inactive and the tool has passed.
			ActionControl hose = Action (ActionControl.TypeHelp.Keo, ActionControl.State.Dacbiet, "Voiphun");
			ItemControl mud = Dirt ("Mud");
			Drag (hose, new Vector3 (2, 2, 0));
			Touch (hose, mud);
			Host.Wait (1);
			Assert.True (Alpha (mud.gameObject) < 0.6f && mud.gameObject.activeSelf);
			Host.Wait (1.2f);
			Assert.False (mud.gameObject.activeSelf || hose.gameObject.activeSelf);
			Assert.True (Passed (hose));

			Host.Reset ();
			// ChangeImage uses value as the sprite index, here pointing at clean. The collider
			// turns off at once, but the pass comes only later, by 5.1 s.
			ActionControl shirt = Action (ActionControl.TypeHelp.Chi, ActionControl.State.ChangeImage, "");
			Sprite clean = new Sprite ();
			shirt.gameObject.AddComponent<UseImageControl> ().sprite = new[] { new Sprite (), clean };
			shirt.value = 1;
			Tap (shirt);
			Assert.Same (clean, shirt.GetComponent<SpriteRenderer> ().sprite);
			Assert.False (shirt.collider2D.enabled || Passed (shirt));
			Host.Wait (5.1f);
			Assert.True (Passed (shirt));

			Host.Reset ();
			// HiddenObject hides obAction[0] and passes on the tap itself.
			ActionControl lid = Action (ActionControl.TypeHelp.Chi, ActionControl.State.HiddenObject, "");
			Tap (lid);
			Assert.False (lid.obAction [0].activeSelf);
			Assert.True (Passed (lid));
		}

		[Fact]
		public void TheOlderToolDragsBackHidesWhatItTouchesAndTapsRunItsAnimation ()
		{
			// The older ActionController follows the drag, deactivates a touched Dirt object and
			// returns to the origin on release. With RunAnimation, a tap puts value into the
			// animator state and hides the hint.
			MainCamera ();
			GameObject g = Make ("Comb");
			ActionController comb = g.AddComponent<ActionController> ();
			comb.currenHelp = ActionController.TypeHelp.Keo;
			comb.checkTag = "Dirt";
			comb.obHelp = Make ("Hint");
			Host.Frame ();
			Drag (g, new Vector3 (2, 2, 0));
			Near (new Vector3 (2, 2, 0), g.transform.position);
			GameObject knot = Make ("Knot", "Dirt");
			Touch (g, knot);
			Assert.False (knot.activeSelf);
			Release (g);
			Near (Vector3.zero, g.transform.position);

			ActionController fan = Make ("Fan").AddComponent<ActionController> ();
			fan.gameObject.AddComponent<Animator> ();
			fan.curentState = ActionController.State.RunAnimation;
			fan.value = 2;
			fan.obHelp = Make ("Hint2");
			Host.Frame ();
			Tap (fan);
			Assert.Equal (2, State (fan));
			Assert.False (fan.obHelp.activeSelf);
		}

		[Fact]
		public void ErasersHideTheirGroupAfterTheCountThreeTapsEndTheStepAndWaterComesBack ()
		{
			// Each piece has coutCheck 3 and reacts to Sponge. After touches on pieces 0, 0 and 1
			// the group is still active; the touch on piece 2 hides it.
			GameObject group = Make ("Fog");
			for (int i = 0; i < 3; i++) {
				EraseObject piece = Make ("Fog" + i, parent: group).AddComponent<EraseObject> ();
				piece.coutCheck = 3;
				piece.checkTag = "Sponge";
			}
			GameObject sponge = Make ("Sponge", "Sponge");
			Host.Frame ();
			Touch (sponge, group.transform.GetChild (0));
			for (int i = 0; i < 3; i++) {
				Assert.True (group.activeSelf);
				Touch (sponge, group.transform.GetChild (i));
			}
			Assert.False (group.activeSelf);

			GameObject step = Make ("Step"), drops = Make ("Drops", parent: step);
			ActionControl machine = Action (ActionControl.TypeHelp.Chi, ActionControl.State.Next, "");
			CharacterController kid = Make ("Kid").AddComponent<CharacterController> ();
			kid.obMeu = Make ("Cry");
			// Tool leaves obNext inactive, so it is turned on here, before the bugs use it as
			// next.
			machine.obNext.SetActive (true);
			// In each round the step stays active until the third bug is tapped. Then the step and
			// the kid's cry are both off. After two rounds the machine has passed.
			for (int round = 0; round < 2; round++) {
				step.SetActive (true);
				ranxuong[] bugs = new ranxuong[3];
				for (int i = 0; i < 3; i++) {
					bugs [i] = Make ("Bug" + i, parent: drops).AddComponent<ranxuong> ();
					bugs [i].next = machine.obNext;
					bugs [i].may = machine.gameObject;
					bugs [i].charater = kid.gameObject;
					bugs [i].effect = Make ("Pop");
				}
				Host.Frame ();
				foreach (ranxuong bug in bugs) {
					Assert.True (step.activeSelf);
					Tap (bug);
				}
				Assert.False (step.activeSelf || kid.obMeu.activeSelf);
			}
			Assert.True (Passed (machine));

			// Water watches check: a frame after tap is deactivated, the jet's renderer and
			// collider are back on.
			GameObject water = Make ("Water"), tap = Make ("Tap");
			water.AddComponent<UseSubGameobject> ();
			water.AddComponent<Water> ().check = tap;
			GameObject jet = Make ("Jet", parent: water);
			jet.renderer.enabled = false;
			jet.collider2D.enabled = false;
			Host.Frame ();
			tap.SetActive (false);
			Host.Frame ();
			Assert.True (jet.renderer.enabled && jet.collider2D.enabled);
		}
	}
}
