/*
 * xUnit tests that build scenes through helpers inherited from Play and drive them with command
 * strings in the form Program.Run reads. Each test opens a level, clicks methods, waits whole
 * frames of 0.02 s and then checks objects by name, their activity, texts, transforms, printed
 * sounds and Time.timeScale. Static state such as LevelManager fields and PlayerPrefs is set or
 * read between commands, so the order of steps within a test matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
	[Fact]
	public void TimerCountsDownOnceAControlIsChosenAndFailsTheLevelAtZero ()
	{
		Level (16);
		Run ("wait 1");
		Assert.Equal ("", TextOf ("Time"));
		// Buttons names the GameObject passed as the argument; Click looks it up with Engine.Find.
		Run ("click GameControl.objectiveok", "click GameControl.ButtonControl Buttons", "wait 0.5");
		Assert.Equal ("09 : 58", TextOf ("Time"));
		var shown = new List<string> ();
		// Sampling once a frame gives 50 readings a second, so every value the timer displays is
		// seen; a value missing from the list was never shown, not skipped by sampling.
		while (!shown.Contains ("08 : 59"))
		{
			Run ("wait 0.02");
			shown.Add (TextOf ("Time"));
		}
		Assert.Contains ("09 : 01", shown);
		Assert.DoesNotContain ("09 : 00", shown);
		// At most 600 one-second waits, ten minutes, stopping as soon as LevelFailed turns on.
		for (int second = 0; second < 600 && !Find ("LevelFailed").activeSelf; second++)
		{
			Run ("wait 1");
		}
		Assert.Equal ("00 : 00", TextOf ("Time"));
		Assert.True (Find ("LevelFailed").activeSelf);
		Assert.False (Find ("Controls").activeSelf);
	}

	[Fact]
	public void LevelSetsPassengersParkingObjectiveAndCash ()
	{
		// Set before Level so the new scene can read it while building.
		PlayerPrefs.SetInt ("cash", 250);
		Level (15);
		Assert.Equal (17, LevelManager.passenger);
		// Find searches every object, so spots taken out of ParkingPos are still found while the
		// count under it drops to 0.
		Assert.Equal (0, Find ("ParkingPos").transform.childCount);
		Assert.All (Enumerable.Range (1, 6), i => Assert.True (Find ("Parking" + i).activeSelf));
		Assert.True (Find ("ObjectiveDialog").activeSelf);
		Assert.Equal ("250", TextOf ("Cash"));
		Level (16);
		Assert.Equal (0, LevelManager.passenger);
		Assert.Equal (6, Find ("ParkingPos").transform.childCount);
		Assert.False (Find ("ObjectiveDialog").activeSelf);
	}

	[Fact]
	public void ControlChoiceStartsTheTimerAndTiltSteersOnlyUnderTilt ()
	{
		Level (1);
		Run ("click GameControl.objectiveok");
		Assert.False (Find ("ObjectiveDialog").activeSelf);
		Assert.True (Find ("ControlDialog").activeSelf);
		Run ("click GameControl.ButtonControl Buttons", "click GameControl.RaceButtonPressed", "tilt 0.5", "wait 1");
		Assert.True (Constants.starttime);
		Assert.True (Find ("Steering").activeSelf);
		// Under button control the 0.5 tilt must leave the heading at 0.
		Assert.Equal (0, Find ("Bus").transform.eulerAngles.y);
		Run ("click GameControl.LeftButtonPressed Left", "wait 1");
		// eulerAngles wraps a negative yaw into 0–360, so a left turn reads between 270 and 359.
		Assert.InRange (Find ("Bus").transform.eulerAngles.y, 270, 359);
		Level (1);
		Run ("click GameControl.TiltControl Tilt", "click GameControl.RaceButtonPressed", "wait 1");
		Assert.False (Find ("Steering").activeSelf);
		Assert.InRange (Find ("Bus").transform.eulerAngles.y, 1, 90);
	}

	[Fact]
	public void PedalsGearAndBrakeDriveTheBus ()
	{
		Level (16);
		var bus = Find ("Bus");
		Run ("click GameControl.RaceButtonPressed", "wait 1");
		// z > 1 only asks that the bus moved forward, without fixing the speed.
		Assert.True (bus.transform.position.z > 1);
		Assert.InRange (Find ("Race").transform.localEulerAngles.x, 40, 42);
		Run ("click GameControl.RaceButtonReleased", "click GameControl.BreakButtonPressed");
		Assert.True (Find ("backlights").activeSelf);
		Assert.Equal (0, Find ("Race").transform.localEulerAngles.x);
		Run ("wait 1");
		// The EVP stub's brake takes up to 10 m/s off the speed each second and stops at zero, so
		// one second ends at exactly 0 from any speed below 10 m/s.
		Assert.Equal (0, bus.GetComponent<Rigidbody> ().velocity.magnitude);
		Run ("click GameControl.BreakButtonReleased", "click GameControl.GearPress");
		Assert.False (Find ("backlights").activeSelf);
		Assert.True (Find ("Reverse").activeSelf);
		Assert.False (Find ("Drive").activeSelf);
		Run ("click GameControl.RaceButtonPressed", "wait 1");
		Assert.True (bus.GetComponent<Rigidbody> ().velocity.z < 0);
		Run ("click GameControl.RaceButtonReleased", "click GameControl.GearPress");
		Assert.True (Find ("Drive").activeSelf);
	}

	[Fact]
	public void SpeedometerFollowsTheBus ()
	{
		Level (16);
		Run ("click GameControl.RaceButtonPressed", "wait 2");
		// Velocity in m/s times 3.6 gives km/h; 30–40 km/h after 2 s means about 8.3 to 11.1 m/s.
		float kph = Find ("Bus").GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
		Assert.InRange (kph, 30, 40);
		Assert.Equal (((int)kph).ToString (), TextOf ("Speed"));
		// At 36 km/h, for example, the needle would read 324 degrees, within 1 decimal place.
		Assert.Equal (360 - kph, Find ("Needle").transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void IndicatorsBlinkAndASecondPressTurnsThemOff ()
	{
		Level (16);
		Run ("click GameControl.leftSignal LeftSignal");
		Assert.True (Find ("LeftLamp").activeSelf);
		Assert.True (Find ("LeftSignalOn").activeSelf);
		Run ("wait 0.3");
		Assert.False (Find ("LeftLamp").activeSelf);
		Run ("wait 0.6");
		Assert.True (Find ("LeftLamp").activeSelf);
		// Splitting on the text and subtracting one counts its occurrences: two signal sounds
		// within 0.9 s.
		Assert.Equal (2, printed.ToString ().Split ("sound: signal").Length - 1);
		Run ("click GameControl.rightSignal RightSignal", "wait 1");
		Assert.False (Find ("LeftLamp").activeSelf || Find ("RightLamp").activeSelf || Find ("RightSignalOn").activeSelf);
		Run ("click GameControl.ParkingSignal Hazard");
		Assert.True (Find ("LeftLamp").activeSelf && Find ("RightLamp").activeSelf && Find ("carsignals").activeSelf);
		Run ("wait 0.4");
		Assert.False (Find ("carsignals").activeSelf);
		Assert.False (Find ("HazardOn").activeSelf);
	}

	[Fact]
	public void HornRadioAndHurrahSound ()
	{
		Level (16);
		Run ("click GameControl.HornBtnClick Horn", "click GameControl.HornBtnOff Horn", "click SoundManager.ChildHurrah");
		Run ("click GameControl.radiobtn", "click GameControl.radiobtn", "click GameControl.radiobtn", "click GameControl.radiobtn", "click GameControl.radiobtn");
		// The click lines are left out so only the sounds under test are compared in order; the
		// fifth radio press comes back to radio1.
		var sounds = printed.ToString ().Split (Environment.NewLine).Where (l => l.StartsWith ("sound:") && l != "sound: click");
		Assert.Equal (new[] { "sound: horn", "sound: stop horn", "sound: hurrah", "sound: radio1", "sound: radio2", "sound: radio3", "sound: radio1" }, sounds);
	}

	[Fact]
	public void PauseFreezesTimeAfterASecondAndResumeRunsIt ()
	{
		Level (16);
		Run ("click GameControl.PauseButtonClicked Pause");
		var anim = Find ("PauseDialog").GetComponent<Animation> ();
		Assert.True (Find ("PauseDialog").activeSelf && anim.isPlaying);
		Assert.Contains ("ads: interstitial", printed.ToString ());
		// At 0.9 s the time scale is still 1; by 1.1 s it is 0.
		Run ("wait 0.9");
		Assert.Equal (1, Time.timeScale);
		Run ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Run ("click GameControl.ResumeButtonClicked Resume");
		Assert.Equal (1, Time.timeScale);
		// Speed -1 from time 0.5, the length Scenes gave DialogueAnim, means the clip runs
		// backwards from its end.
		Assert.Equal (-1, anim["DialogueAnim"].speed);
		Assert.Equal (0.5f, anim["DialogueAnim"].time);
	}

	[Fact]
	public void RestartNextLevelAndMainMenu ()
	{
		Level (5);
		var before = Find ("GameControl");
		Run ("click GameControl.RestartButtonClicked Restart");
		// NotSame shows that the scene was built again, not merely reset.
		Assert.NotSame (before, Find ("GameControl"));
		Assert.Equal (5, PlayerPrefs.GetInt ("levelno"));
		Run ("click GameControl.RestartButtonLevelComp Restart");
		Assert.Equal (4, PlayerPrefs.GetInt ("levelno"));
		before = Find ("GameControl");
		Run ("click GameControl.NextLevelButtonClicked Restart");
		Assert.NotSame (before, Find ("GameControl"));
		Assert.Equal (3, Application.loadedLevel);
		Run ("click GameControl.MainMenuClicked MainMenu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.NotNull (Find ("MainMenu").GetComponent<MainMenuScipt> ());
	}

	[Fact]
	public void MiniMapSwapsTheHudAndFreezesTime ()
	{
		Level (16);
		Run ("click MiniMapController.ClickOnMinimap");
		Assert.False (Find ("Canvas").activeSelf || Find ("MiniMapCanvas").activeSelf);
		Assert.True (Find ("MiniMapCamera").activeSelf && Find ("Cancel").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Run ("click MiniMapController.Cancel");
		Assert.True (Find ("Canvas").activeSelf && Find ("MiniMapCanvas").activeSelf);
		Assert.False (Find ("MiniMapCamera").activeSelf || Find ("Cancel").activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CameraFollowsTheBusAndCyclesItsViews ()
	{
		Level (16);
		Run ("click GameControl.RaceButtonPressed", "wait 2");
		var bus = Find ("Bus").transform.position;
		var camera = Find ("Camera").transform;
		// The camera sits 15 m behind the bus in z, within one decimal, at a height between 4.5
		// and 5.
		Assert.Equal (bus.z - 15, camera.position.z, 1);
		Assert.InRange (camera.position.y, 4.5f, 5);
		Assert.InRange (camera.eulerAngles.x, 10, 30);
		var follow = Find ("Camera").GetComponent<SmoothFollow1> ();
		Run ("click SmoothFollow1.CamBtn");
		Assert.Equal ("FrontView", follow.target.gameObject.name);
		// Three views cycle: one press gives FrontView, three give index 0, the bus itself.
		Run ("click SmoothFollow1.CamBtn", "click SmoothFollow1.CamBtn");
		Assert.Equal ("Bus", follow.target.gameObject.name);
	}

	[Fact]
	public void ChosenParkingSpotBlinksItsMarksInTurn ()
	{
		Level (1);
		var spot = LevelManager.lastparking.transform;
		// One digit per mark child 0 to 2, 1 for active: "011" means Mark1 off and the other two
		// on.
		Func<string> marks = () => string.Concat (Enumerable.Range (0, 3).Select (i => spot.GetChild (i).gameObject.activeSelf ? 1 : 0));
		Assert.Equal ("011", marks ());
		Run ("wait 0.6");
		Assert.Equal ("101", marks ());
		Run ("wait 0.5");
		Assert.Equal ("110", marks ());
		Run ("wait 0.5");
		Assert.Equal ("101", marks ());
		Run ("wait 0.5");
		Assert.Equal ("011", marks ());
	}

	[Fact]
	public void PassengerWalksToTheLastChosenSpot ()
	{
		Level (2);
		// The drop point is Mark3, child 2; the passenger is child 3.
		var drop = LevelManager.lastparking.transform.GetChild (2).position;
		var passenger = LevelManager.lastparking.transform.GetChild (3);
		float before = (drop - passenger.position).magnitude;
		Run ("wait 0.02");
		// 0.06 m in one 0.02 s frame is 3 m/s. From (x + 5, 0, 40) to (x, 0, 43) is √34 ≈ 5.83 m,
		// reached in about 1.94 s, well inside the 3 s waited next.
		Assert.Equal (before - 0.06f, (drop - passenger.position).magnitude, 3);
		var d = drop - passenger.position;
		// d.x is negative here, so atan2 gives a negative angle; adding 360 matches the wrapped
		// eulerAngles.y, for example −59° read as 301°.
		Assert.Equal ((float)(360 + Math.Atan2 (d.x, d.z) * 180 / Math.PI), passenger.eulerAngles.y, 1);
		Run ("wait 3");
		Assert.Equal (drop.ToString (), passenger.position.ToString ());
	}

	[Fact]
	public void CoinSpinsUntilTimeFreezes ()
	{
		Level (16);
		var coin = Find ("Coin").transform;
		Run ("wait 0.1");
		float turned = coin.eulerAngles.z;
		Assert.True (turned > 0);
		Run ("click MiniMapController.ClickOnMinimap", "wait 0.1");
		// With timeScale 0 Engine.Frame sets deltaTime to 0, so the coin keeps its angle.
		Assert.Equal (turned, coin.eulerAngles.z);
	}

	[Fact]
	public void TextTypesInOneCharacterAtATime ()
	{
		Level (16);
		// Run splits a line into at most three words, so "Go on" arrives whole with its space; at
		// textSpeed 0.1, 0.15 s shows one character.
		Run ("click TextTyping.StartTyping Go on", "wait 0.15");
		Assert.Equal ("G", TextOf ("Typing"));
		Run ("wait 0.1");
		Assert.Equal ("Go", TextOf ("Typing"));
		Run ("wait 1");
		Assert.Equal ("Go on", TextOf ("Typing"));
	}
}
