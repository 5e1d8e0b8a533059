/*
 * Checks character choice and the character's motion in the play scene. Choosing one character
 * removes the others, and the chosen one survives a level load. Starting characters pulse in turn,
 * and a tap saves a colour and a scene and then loads Loading. Tools move the character to an end
 * position and back. Character builds each selectable object with an Animator, a UseObject and an
 * audio source taken from the shared Scene helpers.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Choosing a character and moving it through the play scene.</summary>
	public class CharacterTests : Scene
	{
		static UseObject Character (string name, Vector3 position)
		{
			GameObject g = Make (name);
			g.transform.position = position;
			g.AddComponent<Animator> ();
			UseObject character = g.AddComponent<UseObject> ();
			character.source = Source (g);
			return character;
		}

		[Fact]
		public void TheChosenCharacterSendsTheOthersAwayIsKeptAndLearnsInThePlayScene ()
		{
			// The dialog has three inactive lines; choosing must turn on the third, destroy the
			// objects in obClose and activate obOpen within 1.1 s.
			GameObject ui = Make ("UiDialog", "UiDialog");
			for (int i = 0; i < 3; i++)
				Make ("Line" + i, parent: ui, active: false);
			UseObject chosen = Character ("Kid", new Vector3 (2, 3, 0));
			chosen.tag = "Char";
			chosen.chosePos = new Vector3 (0, -1, 0);
			chosen.obOpen = Make ("Go", active: false);
			chosen.obClose = new[] { Character ("Other1", Vector3.zero).gameObject, Character ("Other2", Vector3.zero).gameObject };
			Host.Frame ();
			chosen.ChoseChar ();
			Host.Wait (1.1f);
			Assert.True (ui.transform.GetChild (2).gameObject.activeSelf);
			Assert.Null (GameObject.Find ("Other1"));
			Assert.True (chosen.obOpen.activeSelf);

			// chosen is still used after Man1 loads, so it must survive the level load.
			Application.LoadLevel ("Man1");
			GameObject teacher = Make ("Teacher", "TT");
			Temp temp = teacher.AddComponent<Temp> ();
			temp.source = Source (teacher);
			temp.timeDelay = 1;
			temp.obStartHelp = Listener ("Tool");
			Host.Frame ();
			// With the teacher's timeDelay of 1, at 1.1 s the character sits at chosePos in
			// animator state 1. The teacher's audio is playing and the tool has not been helped.
			// About 2 s later the tool is helped and the character has moved to (-5, 3, 0) in
			// state 0.
			Host.Wait (1.1f);
			Near (chosen.chosePos, chosen.transform.position);
			Assert.Equal (1, State (chosen));
			Assert.True (temp.source.isPlaying);
			Assert.False (Helped (temp.obStartHelp));
			Host.Wait (2.1f);
			Assert.True (Helped (temp.obStartHelp));
			Near (new Vector3 (-5, 3, 0), chosen.transform.position);
			Assert.Equal (0, State (chosen));
		}

		[Fact]
		public void CharactersPulseInTurnATapSavesTheColourWornLaterAndTheCharacterMovesToItsEnd ()
		{
			UseObject first = Character ("A", Vector3.zero), second = Character ("B", Vector3.zero);
			first.isStart = true;
			first.nextHelp = second.gameObject;
			Host.Frame ();
			// The first character reaches scale 1.1 by 0.8 s and is back to 1 by 1.6 s. By then
			// the second, reached through nextHelp, has started growing and playing its sound.
			Host.Wait (0.8f);
			Near (new Vector3 (1.1f, 1.1f, 1), first.transform.localScale);
			Host.Wait (0.8f);
			Near (Vector3.one, first.transform.localScale);
			Assert.True (second.transform.localScale.x > 1 && second.source.isPlaying);

			second.color = 2;
			// Tapping with color 2 saves Color 2 and Scene 1, then loads the Loading level.
			Tap (second);
			Assert.Equal ((2, 1, "Loading"), (PlayerPrefs.GetInt ("Color"), PlayerPrefs.GetInt ("Scene"), Application.loadedLevelName));

			Sprite[] colours = { new Sprite (), new Sprite (), new Sprite () };
			GameObject body = Make ("Body");
			body.AddComponent<UseImageControl> ().sprite = colours;
			Make ("Dresser").AddComponent<SetCharBegin> ().sub = new[] { body };
			StatusChar kid = Make ("Kid").AddComponent<StatusChar> ();
			kid.endPos = new Vector3 (1, 1, 0);
			kid.endScale = new Vector3 (2, 2, 1);
			CreateGameobject tub = Make ("Tub").AddComponent<CreateGameobject> ();
			tub.item = Make ("Water", active: false);
			tub.obHelp = Make ("Hand");
			tub.charater = kid.gameObject;
			CreateGameobject towel = Make ("Towel").AddComponent<CreateGameobject> ();
			towel.end = true;
			towel.obHelp = Make ("Hand2");
			towel.charater = kid.gameObject;
			Host.Frame ();
			// SetCharBegin uses the saved Color as an index into each sub's sprites, so the body
			// shows colours[2].
			Assert.Same (colours [2], body.GetComponent<SpriteRenderer> ().sprite);

			// Tapping the tub shows its water and turns off the hint and the collider; within 1.1
			// s the kid reaches endPos and endScale. The towel, marked end, returns the kid to the
			// origin at scale 1 on IsHelp.
			Tap (tub);
			Assert.True (tub.item.activeSelf);
			Assert.False (tub.obHelp.activeSelf || tub.collider2D.enabled);
			Host.Wait (1.1f);
			Near (kid.endPos, kid.transform.position);
			Near (kid.endScale, kid.transform.localScale);
			Send (towel, "IsHelp");
			Host.Wait (1.1f);
			Near (Vector3.zero, kid.transform.position);
			Near (Vector3.one, kid.transform.localScale);
		}
	}
}
