/*
 * Tests the sound switch kept in PlayerPrefs "Sound", where 1 is off and 0 is on. The button swaps
 * its sprite, and the UI click plays only while sound is on. Background music pauses and resumes
 * one frame after the key changes. Every other player component stays silent while sound is off.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class SoundTests : Scene
	{
		[Fact]
		public void TheSoundButtonTurnsSoundOffAndOnAndAClickPlaysOnlyWhileOn ()
		{
			// On the first frame the button shows the on sprite.
			Sprite on = new Sprite (), off = new Sprite ();
			GameObject button = Make ("Sound");
			SoundController sound = button.AddComponent<SoundController> ();
			sound.on = on;
			sound.off = off;
			GameObject click = Make ("Click");
			PlaySoundUI ui = click.AddComponent<PlaySoundUI> ();
			ui.source = Source (click);
			Host.Frame ();
			Assert.Same (on, button.GetComponent<SpriteRenderer> ().sprite);

			Tap (button);
			Tap (click);
			Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
			Assert.Same (off, button.GetComponent<SpriteRenderer> ().sprite);
			Assert.False (ui.source.isPlaying);

			Tap (button);
			Tap (click);
			Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
			Assert.Same (on, button.GetComponent<SpriteRenderer> ().sprite);
			Assert.True (ui.source.isPlaying);
		}

		[Fact]
		public void WhileSoundIsOffNoPlayerPlaysAndTheMusicPausesUntilItIsOn ()
		{
			GameObject music = Make ("Music");
			SoundBackground background = music.AddComponent<SoundBackground> ();
			background.source = Source (music);
			Host.Frame ();
			Assert.True (background.source.isPlaying);
			// Setting "Sound" directly is picked up by the music on the next frame.
			PlayerPrefs.SetInt ("Sound", 1);
			Host.Frame ();
			Assert.False (background.source.isPlaying);

			// One AudioSource is shared by every player here: a direct Play, a touch with another
			// "Toy"-tagged object, play on active and twenty random picks with a fixed seed. With
			// sound off, none of them may leave it playing.
			GameObject toy = Make ("Toy", "Toy");
			AudioSource source = Source (toy);
			PlaySoundController controller = toy.AddComponent<PlaySoundController> ();
			controller.source = source;
			controller.isNowPlay = true;
			toy.AddComponent<PlaySoundOnTrigger> ().source = source;
			toy.GetComponent<PlaySoundOnTrigger> ().checkTag = "Toy";
			toy.AddComponent<PlaySourceOnActive> ().source = source;
			SoundList list = toy.AddComponent<SoundList> ();
			list.clips = new[] { new AudioClip () };
			toy.AddComponent<UseSubMusic> ().clips = new AudioClip[8];
			Host.Frame ();
			controller.Play ();
			Touch (toy, Make ("Ball", "Toy"));
			Random.seed = 1;
			for (int i = 0; i < 20; i++)
				list.PlayRandom ();
			Assert.False (source.isPlaying);

			PlayerPrefs.SetInt ("Sound", 0);
			Host.Frame ();
			Assert.True (background.source.isPlaying);
		}
	}
}
