using UnityEngine;
using Xunit;

namespace GameTests
{
	public class SoundTests : Scene
	{
		[Fact]
		public void TheSoundButtonTurnsSoundOffAndOnAndAClickPlaysOnlyWhileOn ()
		{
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

			Host.Tap (button);
			Host.Tap (click);
			Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
			Assert.Same (off, button.GetComponent<SpriteRenderer> ().sprite);
			Assert.False (ui.source.isPlaying);

			Host.Tap (button);
			Host.Tap (click);
			Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
			Assert.Same (on, button.GetComponent<SpriteRenderer> ().sprite);
			Assert.True (ui.source.isPlaying);
		}
	}
}
