/*
 * Turns on-screen buttons, tilt and dialog clicks into drive commands and scene changes for the
 * vehicle found at Start. setDefaultControls caches that vehicle's VehicleStandardInput, and the
 * pedal, brake, steering and tilt handlers write its forward, reverse, handbrake and steer inputs.
 * Update animates the pedal buttons and, in tilt mode, overwrites steering every frame. The gear
 * is held as whichever of gearDrive or gearReverse is active, and RaceButtonPressed reads that.
 * Pause, resume and the scene-loading buttons set Time.timeScale, and the turn-signal handlers
 * share one on/off toggle and one self-restarting blink coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using EVP;


public class GameControl : MonoBehaviour {
	/// <summary>
	/// Set in setDefaultControls and written by every drive handler, so Start must have run before
	/// any button is used.
	/// </summary>
	private VehicleStandardInput vehiclecontrols;
	public GameObject gearDrive,gearReverse;
	public GameObject speedoNeedle;
	public GameObject controldialoge;
	public GameObject steercontrols;

	/// <summary>
	/// Cycles between 0 for drive and 1 for reverse in GearPress; only the gear objects it
	/// activates are read elsewhere.
	/// </summary>
	private int gearNo;
	public SoundManager sound;
	public GameObject backlights;
	public GameObject carsignals;
	public GameObject pauseDialoge;
	public GameObject ObjectiveDialoge;
	public GameObject leftSignalActiveBtn;
	public GameObject rightSignalActiveBtn;
	public GameObject parkingSignalActiveBtn;
	public GameObject race;
	bool racePressed;
	public GameObject Brake;
	bool brakePressed;

	void Start () 
	{
		ShowAdmob.HideBanner ();
		// Takes the first VehicleStandardInput in the scene; if there is none, .gameObject on the
		// null result throws here.
		setDefaultControls (FindObjectOfType<VehicleStandardInput> ().gameObject);
	}
    public void setDefaultControls(GameObject obj)
    {
        vehiclecontrols = obj.GetComponent<VehicleStandardInput>();
        // Both children are optional; if one is missing, the field keeps its Inspector value, and
        // the brake handlers check backlights for null.
        if (obj.transform.FindChild("backlights")!=null)
        {
            backlights = obj.transform.FindChild("backlights").gameObject;
        }
        if(obj.transform.FindChild("carsignals")!=null)
        {
            carsignals = obj.transform.FindChild("carsignals").gameObject;
        }
    }
	
	// Update is called once per frame
	void Update () 
	{

		if (racePressed) 
		{
			// Tilts the pedal about x by LerpAngle(0, 40, 0.03) = 1.2 degrees each frame until its
			// x angle passes 40, which takes about 34 frames; the brake below uses 0.06, or 2.4
			// degrees a frame.
			if (race.GetComponent<RectTransform> ().localEulerAngles.x <= 40) 
			{
				race.GetComponent<RectTransform> ().Rotate (new Vector3 (Mathf.LerpAngle (0, 40, 0.03f), 0, 0));
			}
		} 
		else if(!racePressed)
		{
			// Releasing snaps the rotation back to zero at once instead of animating it.
			race.GetComponent<RectTransform> ().rotation = Quaternion.Euler (0, 0, 0);
		}

		if (brakePressed) 
		{
			if (Brake.GetComponent<RectTransform> ().localEulerAngles.x <= 40) 
			{
				Brake.GetComponent<RectTransform> ().Rotate (new Vector3 (Mathf.LerpAngle (0, 40, 0.06f), 0, 0));
			}
		} 
		else if(!brakePressed)
		{
			Brake.GetComponent<RectTransform> ().rotation = Quaternion.Euler (0, 0, 0);
		}
		// In tilt mode the accelerometer x axis replaces steerInput every frame, so the Left and
		// Right handlers have no lasting effect.
		if (Constants.tiltcontrol) 
		{
			vehiclecontrols.steerInput = Input.acceleration.x;
		}
		ShowAdmob.HideBanner ();
	}

	public void GearPress()
	{
		sound.ButtonClickSound ();
		// Toggles between the two gears, 0 to 1 and 1 to 0; from the initial 0, the first press
		// selects reverse.
		if (gearNo == 1) 
		{
			gearNo = 0;
		}
		else 
		{
			gearNo++;
		}
		if (gearNo == 0) 
		{
			gearDrive.SetActive (true);
			gearReverse.SetActive (false);
		}
		else if(gearNo == 1)
		{
			Debug.Log ("1");
			gearDrive.SetActive (false);
			gearReverse.SetActive (true);

		}
	}


	public void ButtonReleased(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1,1,1);
	}

	public void RaceButtonPressed()
	{
		// With drive active the vehicle is pushed forward; with reverse, forwardInput is cleared
		// so only reverseInput is 1. If neither object is active no input changes, but the pedal
		// still animates.
		if (gearDrive.activeSelf)
		{
			vehiclecontrols.forwardInput = 1;
		} 
		else if (gearReverse.activeSelf)
		{
			vehiclecontrols.forwardInput = 0;
			vehiclecontrols.reverseInput = 1;
		}

		racePressed = true;
	}

	public void RaceButtonReleased()
	{
		vehiclecontrols.forwardInput = 0;
		vehiclecontrols.reverseInput = 0;
		racePressed = false;
	}
	
	public void BreakButtonPressed()
	{
		vehiclecontrols.handbrakeInput = 1;
		// The brake lights turn on only if setDefaultControls found a child named backlights or
		// one was assigned in the Inspector.
		if(backlights!=null)
		{
			backlights.SetActive (true);
		}
		brakePressed = true;
	}
	
	public void BreakButtonReleased()
	{
		vehiclecontrols.handbrakeInput = 0;
		if(backlights!=null)
		{
			backlights.SetActive (false);
		}
		brakePressed = false;

	}


	public void NosButtonPressed()
	{
		
	}
	
	public void NosButtonReleased()
	{
		
	}
	
	public void LeftButtonPressed(GameObject obj)
	{
		// Scaling to 0.8 is the press feedback most handlers here use; ButtonReleased and the
		// matching Released handlers restore a scale of 1.
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		vehiclecontrols.steerInput = -1;
	}
	
	public void LeftButtonReleased(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1,1,1);
		vehiclecontrols.steerInput = 0;
	}
	
	public void RightButtonPressed(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		vehiclecontrols.steerInput = 1;
	}
	
	public void RightButtonReleased(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1,1,1);
		vehiclecontrols.steerInput = 0;
	}
	public void CameraSwitchPressed(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
	}
	
	public void CameraSwitchReleased(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1,1,1);
	}

	public void PauseButtonClicked(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		pauseDialoge.SetActive (true);
       
            // Plays DialogueAnim forward from the start; ResumeButtonClicked plays the same clip
            // in reverse.
            pauseDialoge.GetComponent<Animation>()["DialogueAnim"].speed = 1;
           pauseDialoge.GetComponent<Animation>().Play();
        // WaitForSeconds counts scaled time, so the game keeps running for one second while the
        // dialog animates, then freezes with timeScale 0.
        StartCoroutine(waitforTimeScaleZero(1.0f));
        ShowAdmob.ShowAdmobInterstitial ();
     }

   IEnumerator  waitforTimeScaleZero(float t)
   {
       yield return new  WaitForSeconds(t);
        Time.timeScale =0;
   
   }
    

	public void ResumeButtonClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
        // timeScale is restored before the reverse animation starts; the dialog object itself is
        // left active.
        Time.timeScale = 1;
        pauseDialoge.GetComponent<Animation>()["DialogueAnim"].speed = -1;
        // With speed -1 the clip has to start at its end, so time is set to length and the clip
        // plays backwards to the start.
        pauseDialoge.GetComponent<Animation>()["DialogueAnim"].time = pauseDialoge.GetComponent<Animation>()["DialogueAnim"].length;
        pauseDialoge.GetComponent<Animation>().Play();
    }
	public void RestartButtonClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
        // Time.timeScale is global and survives a scene load, so it is reset to 1 before reloading
        // a level that may be paused.
        Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
    }

	public void RestartButtonLevelComp(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
        Time.timeScale = 1;
		// Reloads the scene with the stored levelno one lower; for example 5 becomes 4, which
		// LevelManager.Start then reads to set up the level.
		PlayerPrefs.SetInt ("levelno", PlayerPrefs.GetInt ("levelno") - 1);
		Application.LoadLevel (Application.loadedLevel);
    }

	public void MainMenuClicked(GameObject obj)
	{
		ShowAdmob.ShowAdmobInterstitial ();
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
        Time.timeScale = 1;
		Application.LoadLevel (0);
    }

	public void NextLevelButtonClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
        Time.timeScale = 1;
		// Reloads the same scene; which level it sets up depends only on the levelno in
		// PlayerPrefs at load time.
		Application.LoadLevel (Application.loadedLevel);
    }

	public void objectiveok()
	{
		sound.ButtonClickSound (); 
		ObjectiveDialoge.SetActive (false);
		controldialoge.SetActive (true);
	}
	
	public void TiltControl(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
		sound.ButtonClickSound ();
		// Constants.starttime lets TimeerScript start its countdown, and tiltcontrol switches
		// Update to accelerometer steering; both control choices close the control dialog.
		Constants.starttime = true;
		Constants.tiltcontrol = true;
		controldialoge.SetActive (false);
		steercontrols.SetActive (false);
	}

	public void ButtonControl(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
		sound.ButtonClickSound ();
		Constants.starttime = true;
		Constants.tiltcontrol = false;
		controldialoge.SetActive (false);
		steercontrols.SetActive (true);
	}

	public void HornBtnClick(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.HornSound ();
	}

	public void HornBtnOff(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1f,1f,1f);
		sound.HornSoundoff ();
	}

	public void radiobtn()
	{
		sound.ButtonClickSound ();
		sound.RadioSounds ();
	}

	/// <summary>
	/// Shared by all three signal buttons and flipped on every press by ResetSignalLights, so
	/// presses alternate between on and off whichever button is used: left turns on, then right
	/// turns everything off, then a second right press turns right on.
	/// </summary>
	bool isactive;
	public void leftSignal(GameObject btn)
	{
		ResetSignalLights ();
		sound.ButtonClickSound ();
		if(isactive)
		{
			carsignals.SetActive (true);
			// These two handlers use child 1 of carsignals as the left light and child 0 as the
			// right one.
			StartCoroutine (Signalactivated (carsignals.transform.GetChild(1).gameObject,leftSignalActiveBtn));
		}
		else
		{
		}
	}

	public void rightSignal(GameObject btn)
	{
		sound.ButtonClickSound ();
		ResetSignalLights ();
		if(isactive)
		{
			carsignals.SetActive (true);
			StartCoroutine (Signalactivated (carsignals.transform.GetChild(0).gameObject,rightSignalActiveBtn));
		}
		else
		{
		}
	}

	public void ParkingSignal(GameObject btn)
	{
		sound.ButtonClickSound ();
		ResetSignalLights ();
		if(isactive)
		{
			carsignals.transform.GetChild(0).gameObject.SetActive (true);
			carsignals.transform.GetChild(1).gameObject.SetActive (true);
			// Both lights are switched on inside a deactivated parent, so blinking the parent
			// itself flashes them together.
			carsignals.SetActive (false);
			StartCoroutine (Signalactivated (carsignals,parkingSignalActiveBtn));
		}
		else
		{
		}
	}


	/// <summary>
	/// Shows the light and its active-button marker for 0.3 s, hides both for 0.5 s, then starts a
	/// new copy of itself, giving a 0.8 s blink that runs until StopAllCoroutines.
	/// </summary>
	IEnumerator Signalactivated(GameObject signallight,GameObject signalbtn )
	{
		signallight.SetActive (true);
        signalbtn.SetActive(true);
        sound.signalBlinkSounds();
        yield return new WaitForSeconds (0.3f);
		signallight.SetActive (false);
        signalbtn.SetActive(false);
        yield return new WaitForSeconds (0.5f);
		StartCoroutine (Signalactivated (signallight,signalbtn ));
	}

	void ResetSignalLights()
	{
		// StopAllCoroutines is the only way to end the blink loop, and it stops every coroutine
		// this component has started.
		StopAllCoroutines ();
		isactive = !isactive;
		carsignals.transform.GetChild(0).gameObject.SetActive (false);
		carsignals.transform.GetChild(1).gameObject.SetActive (false);
        leftSignalActiveBtn.SetActive(false);
        rightSignalActiveBtn.SetActive(false);
        parkingSignalActiveBtn.SetActive(false);
    }
}
