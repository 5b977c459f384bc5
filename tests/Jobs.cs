// The jobs of ../shared/JOBS.md through the start. The stand-in's state is static: one class, run in sequence.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs
{
	const string R = "1st_patch_LOD";
	/// <summary>
	/// Replaced on every Start, so Lines holds only what was printed since the last scene was
	/// started, beginning with its load line.
	/// </summary>
	static StringWriter output;

	static void Start(string args)
	{
		// Redirected before Program.Start so the first load line is captured too; Program.Start
		// also resets the screen to 1280 by 800.
		Console.SetOut(output = new StringWriter());
		// For example, "1st_patch_LOD pad" becomes the scene name plus one pad.
		Program.Start(args.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	// Types the commands and gives back the last line printed: what the scene shows.
	static string Do(params string[] commands)
	{
		foreach (var c in commands) Program.Do(c);
		// The status line that Program.Do prints after the last command's frame; anything printed
		// during that frame comes before it.
		return Lines.Last();
	}

	static string[] Lines => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	static Transform Find(string name) => Engine.objects.First(o => o.name == name).transform;
	/// <summary>
	/// Steps(2) gives key UpArrow, wait 1, key UpArrow, wait 1. Each pair is 51 frames, since the
	/// key command runs a frame of its own.
	/// </summary>
	static string[] Steps(int n) => Enumerable.Repeat(new[] { "key UpArrow", "wait 1" }, n).SelectMany(c => c).ToArray();

	[Fact]
	public void PlayHidesTheBannerAndLoadsTheRunOnATapOrAfterTenSeconds()
	{
		Start("");
		// The click's frame plus the 495 frames of wait 9.9 make 9.92 s, still loading; wait 0.2
		// adds 10 frames and passes ten seconds.
		Assert.Equal("gui: loading_", Do("click 300 700", "wait 9.9"));
		Assert.Contains("banner hidden", Lines);
		Do("wait 0.2");
		Assert.Equal(R, Engine.scene);
		Start("");
		// A second tap while loading loads the run at once.
		Do("click 300 700", "click 10 10");
		Assert.Equal(R, Engine.scene);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Start("");
		Do("click 700 700");
		// Lines[0] is "load main_menu", so the line after it is the first thing the click printed.
		Assert.StartsWith("open https://play.google.com/store/", Lines[1]);
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogWhoseButtonsQuitOrCloseItAndRectsScaleEachAxisOnItsOwn()
	{
		Start("");
		Assert.Equal("gui: quit_bg yes no", Do("key Escape"));
		// This tap closes the dialog; the wait frame then draws the menu again.
		Assert.Equal("gui: patti play_btn mgames", Do("click 700 450", "wait 0.02"));
		// Two Escapes in separate frames open the dialog and close it again.
		Assert.Equal("gui: patti play_btn mgames", Do("key Escape", "key Escape"));
		Do("key Escape", "click 500 450");
		Assert.Contains("quit", Lines);
		Start("");
		(Screen.width, Screen.height) = (1920, 1080);
		Do("click 300 700");
		Assert.DoesNotContain("banner hidden", Lines);
		Do("click 400 1000");
		Assert.Contains("banner hidden", Lines);
	}

	[Fact]
	public void AStepRunsAtASpeedFromWhatIsLeftOfTheLastThenSlowsAndIdles()
	{
		Start(R);
		Assert.Contains("speed 20.0 | step paon_on", Do("key UpArrow"));
		// 39 frames after the step, the step icon is off.
		Assert.Contains("step paon_off", Do("wait 0.78"));
		Assert.Contains("speed 30.0 | step paon_on", Do("key UpArrow"));
		Assert.Contains("speed 40.0", Do("key UpArrow"));
		Assert.Contains("speed 13.3", Do("wait 2.5"));
		Do("wait 1");
		// Read after a further second and compared one second later: the player has stopped
		// moving.
		var z = Find("player").position.z;
		Do("wait 1");
		Assert.Equal(z, Find("player").position.z);
		// Three steps give one run_fast and one run_slow sound; the "sound r" prefix keeps the
		// birds out.
		Assert.Equal(new[] { "sound run_fast", "sound run_slow" }, Lines.Where(l => l.StartsWith("sound r")));
		Assert.True(((AudioSource)Find("player").GetComponent(typeof(AudioSource))).mute);
	}

	[Fact]
	public void TheHudShowsDistanceCaloriesAndTheTimeRunSoFar()
	{
		Start(R);
		Do("wait 0.02");
		// Moved between frames; the next frame's HUD reads the new z.
		Find("player").position = new Vector3(0, 1, 7200);
		Assert.Contains("| 2.00M 51.0Cal ", Do("wait 0.02"));
		Start(R);
		Assert.Contains(" 00:10 ", Do(Steps(10)));
		Assert.Contains(" 01:05 ", Do(Steps(52).Append("wait 4").ToArray()));
		// Five more seconds without a step leave the clock at 01:05.
		Assert.Contains(" 01:05 ", Do("wait 5"));
	}

	[Fact]
	public void ASecondEscapeWithinTwoSecondsQuits()
	{
		Start(R);
		// The quit text is still shown a second later, and a second Escape then quits. After two
		// seconds it has gone, and a new Escape only shows it again.
		Assert.Contains("quit text shown", Do("key Escape", "wait 1"));
		Do("key Escape");
		Assert.Contains("quit", Lines);
		Start(R);
		Assert.Contains("quit text hidden", Do("key Escape", "wait 2"));
		Assert.Contains("quit text shown", Do("key Escape"));
		Assert.DoesNotContain("quit", Lines);
	}

	[Fact]
	public void WithAGamepadTheIconIsOnAndItsButtonsStepInsteadOfTheUpArrow()
	{
		Start(R);
		// Without a pad a joystick button does not step, so the speed and step fields are still
		// unset and print empty.
		Assert.Contains("speed  | step  pad bt_off", Do("key JoystickButton0"));
		Start(R + " pad");
		Assert.Contains("speed  | step  pad bt_on", Do("key UpArrow"));
		foreach (var b in new[] { 0, 1, 2, 3 })
		{
			Start(R + " pad");
			Assert.Contains("speed 20.0", Do("key JoystickButton" + b));
		}
	}

	[Fact]
	public void TheRoadSegmentBehindTheCameraJumpsAheadInTurn()
	{
		Start(R);
		Do("wait 0.02");
		// Start reset the timeout to SystemSetting, so NeverSleep here came from the scene's
		// scripts in the first frame.
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Find("player").position = new Vector3(0, 1, 101);
		// Past 100 the segment at 0 jumps to 200; past 200 the one at 100 jumps to 300.
		Assert.Contains("road 200.0 100.0", Do("wait 0.02"));
		Find("player").position = new Vector3(0, 1, 201);
		Assert.Contains("road 200.0 300.0", Do("wait 0.02"));
	}

	[Fact]
	public void TheChaserDropsBehindOnceFarAheadAndSpeedsUpToThirteen()
	{
		Start(R);
		// -20 plus speed 12 over the 50 frames of one second gives -8.
		Assert.Contains("chaser -8.0 at 12 ", Do("wait 1"));
		Assert.Contains("chaser -25.8 at 13 ", Do("wait 13.5"));
		Assert.Matches("chaser -[0-9.]+ at 13 ", Do("wait 14"));
	}

	[Fact]
	public void FoxesTakeTurnsOneOfEachAtATimeAtTheirOwnPace()
	{
		Start(R);
		// After one frame only the front fox is out, at its prefab's 200; the back one shows "-".
		Assert.Contains("fox 200.0 - ", Do("wait 0.02"));
		Assert.Matches("fox [-.0-9]+ - ", Do("wait 119.98"));
		Assert.Matches("fox [-.0-9]+ -100.0 ", Do("wait 0.02"));
		Assert.Matches("fox 200.0 [-.0-9]+ ", Do("wait 120"));
		Assert.Matches("fox [-.0-9]+ -100.0 ", Do("wait 120"));
		// Read from the two clones now in the scene; they must differ and stay within 0.6 to 1.1.
		var speeds = Engine.objects.Where(o => o.name.Contains("fox")).Select(o => ((Animator)o.GetComponent(typeof(Animator))).speed).ToArray();
		Assert.Equal(2, speeds.Length);
		Assert.All(speeds, s => Assert.InRange(s, 0.6f, 1.1f));
		Assert.NotEqual(speeds[0], speeds[1]);
	}

	[Fact]
	public void ElephantsWalkAStepAFrameOnlyAtTimeScaleOne()
	{
		Start(R);
		// 50 frames at 0.1 a frame take the elephant from 300 to 295.
		Assert.Contains("elephant 295.0", Do("wait 1"));
		((move_elephant)Find("elephant").GetComponent(typeof(move_elephant))).back = true;
		Assert.Contains("elephant 300.0", Do("wait 1"));
		Time.timeScale = 0.5f;
		Assert.Contains("elephant 300.0", Do("wait 1"));
	}

	[Fact]
	public void PastYaw130ThePitchIsHeldBetweenMinus85AndMinus20()
	{
		Start(R);
		// Angles read back in 0..360, so a held -20 shows as 340 and -85 as 275. At yaw 350 the
		// pitch of 10 stands as typed.
		foreach (var (turn, pitch) in new[] { ("10 200", 340), ("270 140", 275), ("10 350", 10) })
		{
			Do("turn " + turn);
			Assert.Equal(pitch, Find("rig").localEulerAngles.x, 3);
		}
	}

	[Fact]
	public void TheHudPanelStandsAheadOfTheCameraBelowThePlayerFacingBack()
	{
		Start(R);
		Do("turn 0 90");
		var h = Find("hud");
		// Turn 0 90 points the rig along +x; the panel sits at x 2, y -1, yawed to 270 to face
		// back.
		Assert.Equal((2, -1, 0, 270), (MathF.Round(h.position.x, 3), h.position.y, MathF.Round(h.position.z, 3), h.eulerAngles.y));
	}

	[Fact]
	public void TheCameraRigFollowsThePlayer()
	{
		Start(R);
		Do("key UpArrow", "wait 4");
		Assert.True(Find("player").position.z > 0);
		Assert.Equal(Find("player").position, Find("rig").position);
	}

	[Fact]
	public void BirdsSingAtOnceThenEveryDelaSeconds()
	{
		Start(R);
		// 10.02 s of frames covers a sing at the start and at 5 and 10 s.
		Do("wait 10.02");
		Assert.Equal(3, Lines.Count(l => l == "sound birds"));
	}

	[Fact]
	public void TheWalkerWalksTheCamerasHeadingLevelAndTheButtonStopsAndRestartsIt()
	{
		Start("walk");
		// Pitch 30 is ignored: the walker stays at height 0 and moves along +x, the heading that
		// yaw 90 gives.
		Assert.Equal("gui: btn_stop | walker 1.8 0.0 -0.0", Do("turn 30 90", "wait 1"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// A tap on the stop button; a second later the walker has not moved and the walk button
		// shows.
		Do("click 1190 710");
		Assert.Equal("gui: btn_walk | walker 1.8 0.0 -0.0", Do("wait 1"));
		Assert.Equal("gui: btn_stop | walker 3.5 0.0 -0.0", Do("click 1190 710", "wait 1"));
		// Escape leaves the walk; the menu loads at the end of that same frame.
		Do("key Escape");
		Assert.Equal("main_menu", Engine.scene);
		Start("walk");
		(Screen.width, Screen.height) = (1920, 1080);
		// At 1920 by 1080 the button answers a tap placed for the bigger screen.
		Assert.StartsWith("gui: btn_walk", Do("click 1830 990", "wait 0.02"));
	}
}
