/*
 * Tests drive the menus from a fresh start on scene 0, as set up by Play, by sending text commands
 * such as click, wait and key to Program.Run, then checking active objects, scale, loaded scene,
 * saved PlayerPrefs and captured console output. The scenes asserted are 0 main menu, 1 mode
 * selection, 2 level selection and 3 gameplay. Tests that begin deeper call Engine.Load directly
 * instead of clicking through the menus.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuHidesTheSplashAfterTwoAndAHalfSeconds ()
	{
		Assert.True (Find ("Splash").activeSelf);
		Assert.False (Find ("ExitDialog").activeSelf);
		// The ads line is printed during the constructor's first frame, and Console output goes to
		// printed.
		Assert.Contains ("ads: initialized", printed.ToString ());
		// After 2.4 seconds the splash still shows, and after 2.6 it is gone, so it hides
		// somewhere in between.
		Run ("wait 2.4");
		Assert.True (Find ("Splash").activeSelf);
		Run ("wait 0.2");
		Assert.False (Find ("Splash").activeSelf);
	}

	[Fact]
	public void PlayShrinksItsButtonAndOpensModeSelection ()
	{
		var play = Find ("Play").transform;
		Run ("click MainMenuScipt.PlayClicked Play");
		// A pressed button is scaled to 0.8.
		Assert.Equal (0.8f, play.localScale.x);
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Find ("ModeSelection"));
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenTheStore ()
	{
		Run ("click MainMenuScipt.MoreApps MoreApps", "click MainMenuScipt.feedBack Feedback");
		Assert.Contains ("open: https://play.google.com/store/apps/developer?id=Example+Developer", printed.ToString ());
		Assert.Contains ("open: market://details?id=com.example.app", printed.ToString ());
		Assert.Equal (0.8f, Find ("MoreApps").transform.localScale.x);
		// Unpressing returns the scale from 0.8 to 1.
		Run ("click MainMenuScipt.buttonUnPress MoreApps");
		Assert.Equal (1, Find ("MoreApps").transform.localScale.x);
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting ()
	{
		Run ("key Escape");
		Assert.True (Find ("ExitDialog").activeSelf);
		// No closes the dialog, and Engine.Quit stays false because the constructor reset it.
		Run ("click MainMenuScipt.No");
		Assert.False (Find ("ExitDialog").activeSelf);
		Assert.False (Engine.Quit);
		Run ("key Escape", "click MainMenuScipt.Yes");
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void CareerGoesToLevelSelectionAndBackToTheMenu ()
	{
		Run ("click MainMenuScipt.PlayClicked Play", "click ModeSelection.Career", "click ModeSelection.Play");
		Assert.Equal (2, Application.loadedLevel);
		// Reloading scene 1 skips clicking back through the main menu.
		Engine.Load (1);
		Run ("click ModeSelection.Back");
		Assert.Equal (0, Application.loadedLevel);
		Engine.Load (1);
		// Free chosen before Career is overridden, so Play still opens level selection.
		Run ("click ModeSelection.Free", "click ModeSelection.Career", "click ModeSelection.Play");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void FreeDriveFillsTheLoadingBarToOneAndOpensGameplay ()
	{
		Engine.Load (1);
		var bar = Find ("LoadingBar").GetComponent<Image> ();
		Run ("click ModeSelection.Free", "click ModeSelection.Play");
		Assert.True (Find ("Loading").activeSelf);
		Run ("wait 1");
		// After 1 of the 2.5 seconds, the bar is checked to be roughly half full.
		Assert.InRange (bar.fillAmount, 0.4f, 0.6f);
		Run ("wait 1.5");
		Assert.Equal (1, bar.fillAmount);
		Assert.Equal (3, Application.loadedLevel);
		// Free drive stores level 16.
		Assert.Equal (16, PlayerPrefs.GetInt ("levelno"));
	}

	[Fact]
	public void LocksFollowTheSavedUnlockedLevel ()
	{
		Engine.Load (2);
		// The frame runs after the load so the locks reflect the saved progress. With cleared
		// prefs only Lock1 is off, and with unlocklevelno 4, Lock4 is off and Lock5 is on.
		Engine.Frame ();
		Assert.False (Find ("Lock1").activeSelf);
		Assert.True (Find ("Lock2").activeSelf && Find ("Lock15").activeSelf);
		PlayerPrefs.SetInt ("unlocklevelno", 4);
		Engine.Load (2);
		Engine.Frame ();
		Assert.False (Find ("Lock4").activeSelf);
		Assert.True (Find ("Lock5").activeSelf);
	}

	[Fact]
	public void ChoosingALevelSavesItAndOpensGameplay ()
	{
		Engine.Load (2);
		// The argument 4 is the level chosen, and it is saved as levelno once loading ends.
		Run ("click LevelSelectionScript.LevelSelect 4");
		Assert.True (Find ("Loading").activeSelf);
		Run ("wait 2.5");
		Assert.Equal (4, PlayerPrefs.GetInt ("levelno"));
		Assert.Equal (3, Application.loadedLevel);
		Engine.Load (2);
		Run ("click LevelSelectionScript.BackClicked Back");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LockShowsTheLockDialogAndOkHidesIt ()
	{
		Engine.Load (2);
		Run ("click LevelSelectionScript.LockClicked");
		Assert.True (Find ("LockDialog").activeSelf);
		Run ("click LevelSelectionScript.LockDialogeOkBtn Ok");
		Assert.False (Find ("LockDialog").activeSelf);
	}
}
