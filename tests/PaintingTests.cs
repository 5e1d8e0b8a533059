/*
 * Tests for painting. Brush builds a CreateItem under a main camera, with a tip, an animator, a
 * hint, a next listener and a splash effect. Picture builds an ImageController on a "Paint"-tagged
 * sprite of the given alpha, with coutCheck 2 and checkTag "Sponge". Touch pairs play the part of
 * collisions, and Helped shows whether help reached a listener.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	/// <summary>Painting with the brush and wiping pictures away.</summary>
	public class PaintingTests : Scene
	{
		static CreateItem Brush (string tag)
		{
			MainCamera ();
			GameObject g = Make ("Brush", tag);
			Make ("Tip", parent: g);
			g.AddComponent<Animator> ();
			CreateItem brush = g.AddComponent<CreateItem> ();
			brush.obHelp = Make ("Hint");
			brush.nexthelp = Listener ("Next");
			brush.effect = Make ("Splash");
			return brush;
		}

		static ImageController Picture (string name, float alpha, string mess = null)
		{
			GameObject g = Make (name, "Paint");
			g.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, alpha);
			ImageController picture = g.AddComponent<ImageController> ();
			picture.coutCheck = 2;
			picture.effect = Make ("Sparkle");
			picture.checkTag = "Sponge";
			picture.messTrigger = mess;
			picture.nextHelp = Listener ("Next2");
			return picture;
		}

		[Fact]
		public void TheBrushFollowsThePointerAndFillingEveryPicturePassesHelpOn ()
		{
			Touch (Brush ("Paint"), Picture ("Old", .8f));
			Application.LoadLevel ("Paint");
			CreateItem brush = Brush ("Paint");
			ImageController[] pictures = { Picture ("Sky", 0), Picture ("Sun", 0) };
			Input.mousePosition = new Vector3 (1, 2, 0);
			Host.Frame ();
			Near (Input.mousePosition, brush.transform.position);
			// Four touches leave the static ImageController.check at 0, and the fifth makes it 1.
			// Five touches on the second picture then pass help on, hide the brush and spawn a
			// Sparkle clone.
			for (int i = 0; i < 4; i++)
				Touch (brush, pictures [0]);
			Assert.Equal (0, ImageController.check);
			Touch (brush, pictures [0]);
			Assert.Equal (1, ImageController.check);
			for (int i = 0; i < 5; i++)
				Touch (brush, pictures [1]);
			Assert.True (Helped (brush.nexthelp));
			Assert.False (brush.gameObject.activeSelf);
			Assert.NotNull (GameObject.Find ("Sparkle(Clone)"));
		}

		[Fact]
		public void SpongesWipePicturesAwayAndTheBrushAnimationStopsAndResumesIt ()
		{
			// The sponge's first touch halves a smudge's alpha to 0.5, and a second disables its
			// collider and hides the hint. A single touch on the other smudge then hides it and
			// the sponge and passes its help on.
			CreateItem sponge = Brush ("Sponge");
			sponge.runAnim = true;
			ImageController[] smudges = { Picture ("Smudge1", 1, "Modi2"), Picture ("Smudge2", 1, "Modi3") };
			Host.Frame ();
			Touch (sponge, smudges [0]);
			Assert.Equal (0.5f, Alpha (smudges [0].gameObject));
			Touch (sponge, smudges [0]);
			Assert.False (smudges [0].collider2D.enabled || sponge.obHelp.activeSelf);
			Touch (sponge, smudges [1]);
			Assert.False (smudges [1].renderer.enabled || sponge.gameObject.activeSelf);
			Assert.True (Helped (smudges [1].nextHelp));

			// After Kep the animator state is 1, and the sponge stays at the origin while the
			// pointer moves to (3, 3). SetDefault restores state 0 and pointer following, and
			// EndAnim passes help to nexthelp.
			sponge.gameObject.SetActive (true);
			Send (sponge, "Kep");
			Input.mousePosition = new Vector3 (3, 3, 0);
			Host.Frame ();
			Assert.Equal (1, State (sponge));
			Near (Vector3.zero, sponge.transform.position);
			Send (sponge, "SetDefault");
			Host.Frame ();
			Assert.Equal (0, State (sponge));
			Near (Input.mousePosition, sponge.transform.position);
			Send (sponge, "EndAnim");
			Assert.True (Helped (sponge.nexthelp));
		}
	}
}
