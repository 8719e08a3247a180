// The start: does the engine's part. It registers the scenes (Scenes.cs), opens scene 0, runs
// frames of 0.02 s and takes typed commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.Load (0);
		Engine.Frame ();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine ()) != null)
		{
			Run (line);
		}
	}

	/// <summary>
	/// click Component.Method [argument], key Escape, wait S, tilt X, show.
	/// </summary>
	public static void Run (string line)
	{
		var words = line.Trim ().Split (' ', 3);
		try
		{
			switch (words[0])
			{
				case "click":
					Click (words[1].Split ('.'), words.Length > 2 ? words[2] : null);
					break;
				case "key":
					Input.down.Add (Enum.Parse<KeyCode> (words[1]));
					Engine.Frame ();
					break;
				case "wait":
					for (int i = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !Engine.Quit; i--)
					{
						Engine.Frame ();
					}
					break;
				case "tilt":
					Input.acceleration = new Vector3 (float.Parse (words[1], CultureInfo.InvariantCulture), 0, 0);
					break;
				case "show":
					Console.WriteLine ($"scene {Application.loadedLevel} timeScale {Time.timeScale}");
					foreach (var o in Engine.Objects.Where (o => o.transform.parent == null))
					{
						Show (o.transform, "");
					}
					break;
				default:
					throw new FormatException ();
			}
		}
		catch (Exception)
		{
			Console.WriteLine ("cannot read: " + line);
		}
	}

	/// <summary>
	/// Calls the method on the live component as a button does, then runs one frame. A GameObject
	/// argument is named by the object.
	/// </summary>
	static void Click (string[] name, string argument)
	{
		var component = Engine.Objects.SelectMany (o => o.components).First (c => c.GetType ().Name == name[0]);
		var method = component.GetType ().GetMethods ().First (m => m.Name == name[1] && m.GetParameters ().Length == (argument == null ? 0 : 1));
		var type = method.GetParameters ().FirstOrDefault ()?.ParameterType;
		var arguments = type == null ? null : new[] { type == typeof (GameObject) ? Engine.Find (argument) ?? throw new ArgumentException () : Convert.ChangeType (argument, type, CultureInfo.InvariantCulture) };
		Engine.Guard (() => method.Invoke (component, arguments));
		Engine.Frame ();
	}

	static void Show (Transform t, string indent)
	{
		var o = t.gameObject;
		var line = indent + o.name + (o.activeSelf ? "" : " (off)");
		if (t.position.magnitude > 0)
		{
			line += " at " + t.position;
		}
		if (t.eulerAngles.magnitude > 0)
		{
			line += " turned " + t.eulerAngles;
		}
		if (t.localScale.x != 1)
		{
			line += " scale " + t.localScale;
		}
		if (o.GetComponent<Text> () is Text text)
		{
			line += " text \"" + text.text + "\"";
		}
		if (o.GetComponent<Image> () is Image image)
		{
			line += " fill " + image.fillAmount;
		}
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++)
		{
			Show (t.GetChild (i), indent + "  ");
		}
	}
}
