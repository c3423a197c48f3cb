/*
 * Plays the scenes that Program builds by feeding it typed commands, then checks the captured
 * console log and the engine's static state. The constructor sends the console to a StringWriter
 * and then calls Restart, which resets the statics that scene loading leaves alone and loads the
 * first scene again. Play runs its commands and hands back only the text logged since the previous
 * call. Most checks compare Player.drawn with the "kind name x,y,w,h" lines that GUI draws, where
 * the name is the placeholder's field name. The click coordinates are picked to fall inside those
 * rectangles.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Plays the scenes that example/ builds, through the engine stand-in; one class, so no
/// test runs beside another on the engine's static state.</summary>
public class GameTests {
	readonly StringWriter log = new StringWriter();

	public GameTests() {
		Console.SetOut(log);
		Restart();
	}

	/// <summary>
	/// Time.timeScale, fog, quit and levelcompleted outlive a scene load, so a scene paused by one
	/// test would start paused in the next without this reset.
	/// </summary>
	static void Restart() {
		Time.timeScale = 1;
		RenderSettings.fog = false;
		Player.quit = false;
		levelselectmenu.levelcompleted = 0;
		Program.Start();
	}

	/// <summary>Runs the commands; returns what was logged since the last call.</summary>
	string Play(params string[] commands) {
		foreach (var c in commands) Program.Run(c);
		var s = log.ToString();
		// Clearing the builder lets the next Play return only its own output.
		log.GetStringBuilder().Clear();
		return s;
	}

	static string Scene => Program.Levels[Application.loadedLevel];
	static GameObject Fish => Player.objects.First(o => o.name == "fish");
	static FishEating Eating => Fish.components.OfType<FishEating>().First();
	/// <summary>
	/// The line is escaped, so dots, quotes and digits match literally.
	/// </summary>
	static int Count(string text, string line) => Regex.Matches(text, Regex.Escape(line)).Count;

	[Fact]
	public void StartMenu() {
		// A Play with no commands returns what the first load's Awake logged.
		Assert.Contains("Ad: banner", Play());
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Play("click 700 500"));
		Play("click 700 400", "look");
		Assert.Contains("Box Instructions 200,200,500,300", Player.drawn);
		Play("click 700 400", "key escape", "look");
		Assert.DoesNotContain("Box Instructions 200,200,500,300", Player.drawn);
		Assert.Contains("Box QuitDialog 200,200,400,150", Player.drawn);
		Play("click 500 300", "look");
		Assert.DoesNotContain("Box QuitDialog 200,200,400,150", Player.drawn);
		Assert.False(Player.quit);
		Play("click 100 450", "look");
		Assert.Equal("levelselect", Scene);
	}

	[Fact]
	public void QuitDialogYesQuits() {
		Play("key escape");
		Assert.Contains("Application.Quit", Play("click 300 300"));
		Assert.True(Player.quit);
	}

	[Fact]
	public void BackKeyShowsStartAppAdThenQuits() {
		// The StartApp stub shows an ad only while one is loaded, then unloads it. The second Back
		// therefore finds no ad, and the game quits.
		Assert.Contains("StartApp: ad shown", Play("key escape"));
		Assert.False(Player.quit);
		Play("key escape");
		Assert.True(Player.quit);
	}

	[Fact]
	public void AdWrappersReachAdsManager() {
		Play();
		var s = Play("send ShowBanner", "send HideBanner", "send ShowInterstitial", "send ShowTestSuit");
		// Trim removes the "\r" that a Windows newline leaves on each line.
		Assert.Equal(new[] { "Ad: banner", "Ad: banner hidden", "Ad: interstitial", "Ad: mediation test suite" },
			s.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
	}

	[Fact]
	public void LevelSelect() {
		Play();
		var s = Play("click 100 450", "look");
		Assert.Contains("Ad: banner", s);
		Assert.Contains("Ad: AdMob interstitial", s);
		// levelcompleted was reset to 0, so the second button, at 300,100, shows as Locked.
		Assert.Contains("Label Locked 300,100,200,100", Player.drawn);
		Play("key escape");
		Assert.Equal("welcome", Scene);
		Play("click 100 450", "click 560 110");
		Assert.Equal("level3", Scene);
		Restart();
		Play("click 100 450", "click 60 110");
		Assert.Equal("level1", Scene);
	}

	[Fact]
	public void LockedAndUnnamedLevelsLoadNothing() {
		Play("click 100 450");
		// These four clicks land on buttons two, four, five and six. Two of them ask for a level
		// named by an empty string, which Array.IndexOf does not find in Levels.
		var s = Play("click 310 110", "click 60 310", "click 310 310", "click 560 310", "look");
		Assert.Equal("levelselect", Scene);
		Assert.Equal(2, Count(s, "level '' couldn't be loaded"));
	}

	[Fact]
	public void PlayingALevel() {
		// The food is destroyed at the end of the hit frame, so "look" no longer sees it, and the
		// bar label moves to HealthBar1.
		Play("click 100 450", "click 60 110", "hit food1", "look");
		Assert.DoesNotContain(Player.objects, o => o.name == "food1");
		Assert.Contains("Label HealthBar1 550,0,250,60", Player.drawn);
		Assert.Contains("Box 60 sec 0,0,250,60", Player.drawn);
		// 120 frames at 1/60 s each take the timer from 60 to 58.
		Play("wait 2", "look");
		Assert.False(Player.objects.First(o => o.name == "water").active);
		Assert.Contains("Box 58 sec 0,0,250,60", Player.drawn);
		Assert.Contains("Ad: AdMob interstitial", Play("click 700 100", "look"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Button Resume 210,260,120,150", Player.drawn);
		Assert.DoesNotContain("Button Pause 690,80,100,100", Player.drawn);
		// While paused, no Pause button is drawn, so this click hits nothing and shows no second
		// ad.
		Assert.DoesNotContain("Ad: AdMob interstitial", Play("click 700 100"));
		Play("click 345 270", "look");
		Assert.Equal(1, Time.timeScale);
		// Only Player.Load rebuilds objects, so food1 being back shows that this click reloaded
		// the level.
		Assert.Contains(Player.objects, o => o.name == "food1");
		Play("key escape", "look");
		Assert.Contains("Button Menu 465,260,120,150", Player.drawn);
		Play("click 475 270");
		Assert.Equal("welcome", Scene);
	}

	[Fact]
	public void OnlyFoodCounts() {
		Play("click 100 450", "click 60 110", "hit water", "look");
		Assert.Equal(0, Eating.score);
		Assert.Contains(Player.objects, o => o.name == "water");
		Assert.Contains("Label HealthBar0 550,0,250,60", Player.drawn);
	}

	[Fact]
	public void PauseFreezesTheClockAndResumeRestartsIt() {
		Play("click 100 450", "click 60 110", "click 700 100");
		var timer = Eating.timer;
		Play("wait 5");
		Assert.Equal(timer, Eating.timer);
		Play("click 220 270", "wait 1");
		// 60 frames of 1/60 s add up in floating point, hence the 0.05 tolerance.
		Assert.Equal(timer - 1, Eating.timer, 0.05);
	}

	[Fact]
	public void WinningALevel() {
		Play("click 100 450", "click 60 110");
		// Seven foods are not enough to finish. The eighth shows HealthBar8, and the ninth ends
		// the level.
		var s = Play(Enumerable.Range(1, 7).Select(n => "hit food" + n).Append("look").ToArray());
		Assert.DoesNotContain("Box LevelCompleted 200,200,400,200", Player.drawn);
		Assert.Equal(1, Time.timeScale);
		s = Play("hit food8");
		Assert.Contains("Label HealthBar8 550,0,250,60", Player.drawn);
		s += Play("hit food9", "look");
		// Both plays together hold one Unity interstitial.
		Assert.Equal(1, Count(s, "Ad: Unity interstitial"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Box LevelCompleted 200,200,400,200", Player.drawn);
		Assert.DoesNotContain("Button Pause 690,80,100,100", Player.drawn);
		Play("click 440 270", "look");
		Assert.Equal("level2", Scene);
		Assert.Equal(1, Time.timeScale);
		Play("key escape", "click 475 270", "click 100 450", "click 310 110");
		Assert.Equal("level2", Scene);
	}

	[Fact]
	public void TimeOutShowsLevelFailedWithOneInterstitialPerLoad() {
		Play("click 100 450", "click 60 110");
		// 61 s is 3660 frames, past the 60-second limit.
		var s = Play("wait 61", "look");
		Assert.Contains("Box LevelFailed 200,200,400,200", Player.drawn);
		Assert.Equal(0, Time.timeScale);
		s += Play(Enumerable.Range(1, 8).Select(n => "hit food" + n).Append("look").ToArray());
		Assert.Contains("Box LevelCompleted 200,200,400,200", Player.drawn);
		Assert.Equal(1, Count(s, "Ad: Unity interstitial"));
		Play("click 250 270");
		// After the click at 250,270, a second time-out logs exactly one new interstitial.
		Assert.Equal(1, Count(Play("wait 61"), "Ad: Unity interstitial"));
		Play("click 440 270");
		Assert.Equal("levelselect", Scene);
	}

	[Fact]
	public void FishDriftsDownWithRotationFrozen() {
		Play("click 100 450", "click 60 110");
		var y = Fish.transform.position.y;
		Play("wait 1");
		// A drop of 0.6 in 60 frames is 0.01 a frame at timeScale 1.
		Assert.Equal(y - 0.6f, Fish.transform.position.y, 0.001);
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, Fish.components.OfType<Rigidbody>().Single().constraints);
	}

	[Fact]
	public void FogFollowsTheWaterLevel() {
		Play("click 100 450", "click 60 110", "wait 2");
		Assert.True(RenderSettings.fog);
		Assert.Equal(new Color(0.22f, 0.45f, 0.77f, 0.5f), RenderSettings.fogColor);
		Assert.Equal(0.05f, RenderSettings.fogDensity);
		// After "wait 2" the fish is at y = 1 − 1.2 = −0.2, below WaterLevel 0. Putting it back at
		// y = 1 and running one frame switches to the fog values used above water.
		Fish.transform.position = new Vector3(0, 1, 0);
		Play("look");
		Assert.True(RenderSettings.fog);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), RenderSettings.fogColor);
		Assert.Equal(0.002f, RenderSettings.fogDensity);
	}
}
