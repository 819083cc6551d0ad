/*
 * Checks the level timer and the sound buttons on objects built by hand, with no scene loaded and
 * 0.1 s frames. The timer test wires a TimeerScript to a GameCompleteScript and a controls object;
 * the sound test wires a GameControl to a SoundManager with named clips and two AudioSources.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class TimerAndSoundTests {

	static void Frames (int count) {
		for (int a = 0; a < count; a++) {
			Engine.Frame (0.1f);
		}
	}

	[Fact]
	public void TimerRunsOnceStartedAndFailsTheLevelAtZero () {
		Engine.Reset ();
		Constants.starttime = false;
		GameObject controls = new GameObject ("controls");
		GameCompleteScript gamecond = new GameObject ("gamecomplete").AddComponent<GameCompleteScript> ();
		gamecond.controls = controls;
		gamecond.levelFailDialoge = new GameObject ("fail");
		gamecond.levelFailDialoge.SetActive (false);
		TimeerScript timer = new GameObject ("timer").AddComponent<TimeerScript> ();
		timer.time = timer.gameObject;
		Text shown = timer.gameObject.AddComponent<Text> ();
		timer.gamecond = gamecond;
		timer.controls = controls;

		// Nothing is written until Constants.starttime is set.
		Frames (30);
		Assert.Equal ("", shown.text);

		Constants.starttime = true;
		// 1.6 s after the start shows 09 : 57; 56.9 s more shows 08 : 58.
		Frames (16);
		Assert.Equal ("09 : 57", shown.text);
		Frames (569);
		Assert.Equal ("08 : 58", shown.text);

		// Runs until the timer turns the controls off at zero, at most 6000 frames (600 s).
		int frames = 0;
		while (controls.activeSelf && frames++ < 6000) {
			Frames (1);
		}
		Assert.Equal ("00 : 00", shown.text);
		Assert.False (Constants.starttime);
		// gameFail waits one second before LevelFail shows the dialog, so it appears only after 11
		// more frames.
		Assert.False (gamecond.levelFailDialoge.activeSelf);
		Frames (11);
		Assert.True (gamecond.levelFailDialoge.activeSelf);
	}

	[Fact]
	public void ButtonsPlayTheClickHornAndRadioStationsInTurn () {
		Engine.Reset ();
		GameObject obj = new GameObject ("SoundManager");
		SoundManager sound = obj.AddComponent<SoundManager> ();
		sound.source1 = obj.AddComponent<AudioSource> ();
		sound.source2 = obj.AddComponent<AudioSource> ();
		sound.buttonclick = new AudioClip { name = "click" };
		sound.HornSoundclip = new AudioClip { name = "horn" };
		sound.radiosounds = new [] { new AudioClip { name = "fm1" }, new AudioClip { name = "fm2" } };
		GameControl control = obj.AddComponent<GameControl> ();
		control.sound = sound;
		GameObject button = new GameObject ("horn");

		control.HornBtnClick (button);
		Assert.Equal ("horn", sound.source2.clip.name);
		Assert.True (sound.source2.isPlaying);
		control.HornBtnOff (button);
		Assert.False (sound.source2.isPlaying);

		for (int a = 0; a < 4; a++) {
			control.radiobtn ();
		}
		// fm1, fm2, a silent step at the end of the list, then fm1 again
		Assert.Equal (new [] { "fm1", "fm2", "fm1" }, sound.source1.played.ConvertAll (clip => clip.name));
		// source2 should have played the click four times, one for each radio press.
		Assert.Equal (4, sound.source2.played.FindAll (clip => clip == sound.buttonclick).Count);
	}
}
