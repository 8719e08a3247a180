/*
 * Counts down from 9:59 while Constants.starttime is set and writes the time as "0m : ss". At 0:00
 * it disables the controls and starts gamecond.gameFail.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;


public class TimeerScript : MonoBehaviour {
	public int min;
	public float sec;
	public GameObject time;
	public GameCompleteScript gamecond;
	public GameObject controls;
	// Use this for initialization
	void Start () 
	{
		settime ();
	}

	void settime()
	{
		min = 9;
		sec = 59;
	}
        


	// Update is called once per frame
	void Update ()
	{
		if(Constants.starttime)
		{
		sec -= Time.deltaTime;

		if(min == 0 && (int)sec == 0)
		{
				controls.SetActive (false);
				StartCoroutine (gamecond.gameFail());
		}

		// A minute is taken off when the truncated seconds reach 0, and sec resets to 59; for
		// example, 3 minutes and 0.7 s becomes 2:59.
		if((int)sec == 0 && min-1 >= 0)
		{
			min --;
			sec = 59;
		}
		if ((int)sec < 10) 
		{
			// The fixed "0" before the minutes works because min starts at 9 and only decreases.
			time.GetComponent<Text> ().text = "0" + min + " : " + "0" + (int)sec;	
		}
		else 
		{
			time.GetComponent<Text> ().text = "0" + min + " : " + (int)sec;	
		}
	
		}
	}

}
