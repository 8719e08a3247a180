/*
 * Runs the main menu. Start initializes ads through ShowAdmob, hides the splash after 2.5 seconds
 * and closes the exit dialog. Escape reopens that dialog, whose Yes quits and whose No closes it.
 * Play loads scene index 1, and two buttons open external store pages.
 */
using System.Collections;
using UnityEngine;

public class MainMenuScipt : MonoBehaviour 
{
	public SoundManager sound;
	public GameObject splash;
	public GameObject exitdialogue;
	void Start () 
	{
		ShowAdmob.InitializeAllAds ();
		StartCoroutine (splashdisable());
		exitdialogue.SetActive (false);
	}

	IEnumerator splashdisable()
	{
		yield return new WaitForSeconds (2.5f);
		splash.SetActive (false);
	}

	void Update ()
	{ 
		// The Android back button arrives as KeyCode.Escape, so this also catches it on phones.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			exitdialogue.SetActive (true);
		}
	}

	public void buttonUnPress(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1,1,1);

	}

	public void PlayClicked(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
		Application.LoadLevel (1);
	}
	public void MoreApps(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
		
	}
	public void feedBack(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		sound.ButtonClickSound ();
        Application.OpenURL("market://details?id=com.example.app");
		
	}
	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		exitdialogue.SetActive (false);
	}
}
