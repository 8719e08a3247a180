// The scenes, built as the inspector would wire them: every field the scripts read is set, and the
// objects are empty placeholders with no art. 0 main menu, 1 mode selection, 2 level selection,
// 3 gameplay (the same for every level).
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// A child of a UI object is a UI object too.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		// The new object gets a RectTransform only when its parent already has one, so everything
		// under a Canvas root is UI and the Bus children get plain Transforms; the stub's
		// Image.rectTransform is non-null only in the first case.
		var o = parent != null && parent.transform is RectTransform ? new GameObject (name, typeof (RectTransform)) : new GameObject (name);
		o.transform.parent = parent?.transform;
		// Set after parenting; an inactive object makes every descendant inactive in hierarchy, so
		// Engine.Frame neither starts nor updates their behaviours.
		o.SetActive (active);
		return o;
	}

	static GameObject Canvas (string name)
	{
		// A root UI object; its RectTransform is what lets Make give its children RectTransforms
		// too.
		return new GameObject (name, typeof (RectTransform));
	}

	static AudioClip Clip (string name)
	{
		// Only the name is set, because the stub AudioSource prints it on each PlayOneShot, which
		// is how sounds reach the output the tests read.
		return new AudioClip { name = name };
	}

	static SoundManager Sound ()
	{
		var sound = Make ("SoundManager").AddComponent<SoundManager> ();
		// Two sources on one object; GetComponent<AudioSource> here returns source1, the first
		// added.
		sound.source1 = sound.gameObject.AddComponent<AudioSource> ();
		sound.source2 = sound.gameObject.AddComponent<AudioSource> ();
		sound.buttonclick = Clip ("click");
		sound.HornSoundclip = Clip ("horn");
		sound.hurrahSound = Clip ("hurrah");
		sound.signalClip = Clip ("signal");
		sound.radiosounds = new[] { Clip ("radio1"), Clip ("radio2"), Clip ("radio3") };
		return sound;
	}

	static Image Bar (GameObject loading)
	{
		var bar = Make ("LoadingBar", loading).AddComponent<Image> ();
		// An Image starts full (1) in the stub, so the bar is reset to empty.
		bar.fillAmount = 0;
		return bar;
	}

	/// <summary>
	/// Engine.Load clears Objects before calling a builder, so every load, a reload of the same
	/// level included, builds all objects afresh with a new SoundManager.
	/// </summary>
	public static void Register ()
	{
		Engine.Register (0, () =>
		{
			var canvas = Canvas ("Canvas");
			var menu = Make ("MainMenu", canvas).AddComponent<MainMenuScipt> ();
			menu.sound = Sound ();
			menu.splash = Make ("Splash", canvas);
			menu.exitdialogue = Make ("ExitDialog", canvas);
			// These have no component; they exist so a click command can name them as its
			// GameObject argument through Engine.Find.
			Make ("Play", canvas);
			Make ("MoreApps", canvas);
			Make ("Feedback", canvas);
		});
		Engine.Register (1, () =>
		{
			var canvas = Canvas ("Canvas");
			var mode = Make ("ModeSelection", canvas).AddComponent<ModeSelection> ();
			mode.sound = Sound ();
			// Created off, so its bar child counts as inactive in hierarchy until Loading is
			// switched on.
			mode.loading = Make ("Loading", canvas, false);
			mode.loadingbar = Bar (mode.loading);
		});
		Engine.Register (2, () =>
		{
			var canvas = Canvas ("Canvas");
			var select = Make ("LevelSelection", canvas).AddComponent<LevelSelectionScript> ();
			select.sound = Sound ();
			select.levelsLock = Make ("Locks", canvas);
			for (int i = 1; i <= 15; i++)
			{
				Make ("Lock" + i, select.levelsLock, false);
			}
			select.lockDialog = Make ("LockDialog", canvas, false);
			Make ("Ok", select.lockDialog);
			select.loading = Make ("Loading", canvas, false);
			select.loadingbar = Bar (select.loading);
			Make ("Back", canvas);
		});
		// One builder serves every level number; Gameplay itself reads none.
		Engine.Register (3, Gameplay);
	}

	static void Gameplay ()
	{
		var canvas = Canvas ("Canvas");
		// Not under the canvas, so it keeps a plain Transform and stays active when the canvas is
		// switched off.
		var game = Make ("GameControl").AddComponent<GameControl> ();
		game.sound = Sound ();
		var controls = Make ("Controls", canvas);
		game.race = Make ("Race", controls);
		game.Brake = Make ("Brake", controls);
		game.gearDrive = Make ("Drive", controls);
		game.gearReverse = Make ("Reverse", controls, false);
		game.steercontrols = Make ("Steering", controls);
		Make ("Left", game.steercontrols);
		Make ("Right", game.steercontrols);
		foreach (var button in new[] { "Pause", "Horn", "CameraSwitch", "LeftSignal", "RightSignal", "Hazard" })
		{
			Make (button, canvas);
		}
		game.leftSignalActiveBtn = Make ("LeftSignalOn", canvas, false);
		game.rightSignalActiveBtn = Make ("RightSignalOn", canvas, false);
		game.parkingSignalActiveBtn = Make ("HazardOn", canvas, false);
		game.ObjectiveDialoge = Make ("ObjectiveDialog", canvas, false);
		game.controldialoge = Make ("ControlDialog", canvas, false);
		Make ("Tilt", game.controldialoge);
		Make ("Buttons", game.controldialoge);
		game.pauseDialoge = Make ("PauseDialog", canvas, false);
		// The DialogueAnim entry of length 0.5 s must be added here: the stub's Animation indexer
		// reads this dictionary and throws for a missing name.
		game.pauseDialoge.AddComponent<Animation> ().states["DialogueAnim"] = new AnimationState { length = 0.5f };
		Make ("Resume", game.pauseDialoge);
		Make ("Restart", game.pauseDialoge);
		Make ("MainMenu", game.pauseDialoge);

		var bus = Make ("Bus");
		// The EVP stub's Update reads GetComponent<Rigidbody>() on this object with no null check,
		// so the Rigidbody must sit beside the input.
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<VehicleStandardInput> ();
		var speedo = bus.AddComponent<SpeedoMeterWorking> ();
		speedo.needleSprite = Make ("Needle", canvas).AddComponent<Image> ();
		speedo.sppedText = Make ("Speed", canvas).AddComponent<Text> ();
		game.speedoNeedle = speedo.needleSprite.gameObject;
		Make ("backlights", bus, false);
		var signals = Make ("carsignals", bus);
		Make ("RightLamp", signals, false);
		Make ("LeftLamp", signals, false);

		var camera = Make ("Camera").AddComponent<SmoothFollow1> ();
		camera.target = bus.transform;
		camera.cameraSwitchView = new[] { bus.transform, Make ("FrontView", bus).transform, Make ("TopView", bus).transform };
		// Stub positions are world positions that do not follow the parent, so these views stay at
		// these fixed points while the bus drives.
		camera.cameraSwitchView[1].position = new Vector3 (0, 2, 20);
		camera.cameraSwitchView[2].position = new Vector3 (0, 30, 0);

		var level = Make ("LevelManager").AddComponent<LevelManager> ();
		level.objectivedialoge = game.ObjectiveDialoge;
		level.Civilians = Make ("Civilians");
		level.cashtext = Make ("Cash", canvas).AddComponent<Text> ();
		level.parkingpos = Make ("ParkingPos");
		// Spot i sits at (20·i, 0, 40): spot 2 is at (40, 0, 40), its marks at z 41, 42 and 43 and
		// its passenger at (45, 0, 40). Children are Mark1, Mark2, Mark3, then the passenger,
		// indexed 0 to 3 by the tests.
		for (int i = 1; i <= 6; i++)
		{
			var spot = Make ("Parking" + i, level.parkingpos, false);
			spot.AddComponent<ParkingAnimScript> ();
			spot.transform.position = new Vector3 (i * 20, 0, 40);
			for (int mark = 1; mark <= 3; mark++)
			{
				Make ("Mark" + mark, spot).transform.position = new Vector3 (i * 20, 0, 40 + mark);
			}
			Make ("Passenger" + i, spot).AddComponent<PassengerDropMovement> ().transform.position = new Vector3 (i * 20 + 5, 0, 40);
		}

		var timer = Make ("Timer").AddComponent<TimeerScript> ();
		timer.time = Make ("Time", canvas);
		timer.time.AddComponent<Text> ();
		timer.controls = controls;
		timer.gamecond = Make ("GameComplete").AddComponent<GameCompleteScript> ();
		timer.gamecond.levelFailed = Make ("LevelFailed", canvas, false);

		var map = Make ("MiniMap").AddComponent<MiniMapController> ();
		map.mainCanvas = canvas;
		map.minimapCanvas = Canvas ("MiniMapCanvas");
		map.zoomButton = Make ("Zoom", map.minimapCanvas);
		// Cancel is a root UI object under neither canvas, so switching a canvas off leaves it as
		// it is.
		map.cancelButton = Canvas ("Cancel");
		map.MiniMapCamera = Make ("MiniMapCamera");

		Make ("Coin").AddComponent<RotateCoin> ().rotationvalue = 5;
		var typing = Make ("Typing", canvas).AddComponent<TextTyping> ();
		typing.text = typing.gameObject.AddComponent<Text> ();
		typing.textSpeed = 0.1f;
		Make ("TrafficCar").AddComponent<TraficCarManager> ();
	}
}
