using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh on the main menu and plays it by the start's commands.
/// </summary>
public abstract class Play
{
	protected StringWriter printed = new StringWriter ();

	protected Play ()
	{
		Console.SetOut (printed);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Constants.starttime = Constants.tiltcontrol = false;
		Engine.Quit = false;
		Scenes.Register ();
		Engine.Load (0);
		Engine.Frame ();
	}

	protected static void Run (params string[] lines)
	{
		foreach (var line in lines)
		{
			Program.Run (line);
		}
	}

	protected static GameObject Find (string name)
	{
		return Engine.Find (name);
	}

	protected static string TextOf (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Opens gameplay on the level and runs its first frame.
	/// </summary>
	protected static void Level (int level)
	{
		PlayerPrefs.SetInt ("levelno", level);
		Engine.Load (3);
		Engine.Frame ();
	}
}
