/*
 * Runs the level selection screen. Start locks the levels past the saved progress, and choosing a
 * level stores it as levelno, shows a loading bar and loads the next scene once the bar is full.
 * The other handlers give button feedback, show or hide the lock dialog and go back one scene.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;


public class LevelSelectionScript : MonoBehaviour {
	public GameObject levelsLock;
	public SoundManager sound;
	public GameObject lockDialog;
    public GameObject loading;
    public Image loadingbar;
    void Start () 
	{
		ShowAdmob.showCharboostInterstitial ();
		SetLock ();
	}
	void SetLock()
	{
		// On a first run only level 1 counts as unlocked.
		if (!PlayerPrefs.HasKey ("unlocklevelno")) 
		{
			PlayerPrefs.SetInt("unlocklevelno", 1);
		}
		// Lock overlays are children in level order, and every child from index unlocklevelno
		// onward is shown; a stored 3 leaves children 0 to 2 open and locks the rest.
		for (int a = PlayerPrefs.GetInt ("unlocklevelno"); a < levelsLock.transform.childCount; a++)
		{
			levelsLock.transform.GetChild (a).gameObject.SetActive (true);
		}
	}

	public void LevelSelect(int levelnum)
	{
		sound.ButtonClickSound ();
		PlayerPrefs.SetInt ("levelno", levelnum);
        loading.SetActive(true);
        StartCoroutine(loadlevel());
    }
	public void LockClicked()
	{
		sound.ButtonClickSound ();
		lockDialog.SetActive (true);
	}

	public void LockDialogeOkBtn(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		lockDialog.SetActive (false);
	}
	/// <summary>
	/// Takes a parameter, so Unity doesn't call it at startup; it only plays the click and the
	/// press scale.
	/// </summary>
	public void Start(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		
	}

    IEnumerator loadlevel()
    {
        yield return new WaitForSeconds(0.02f);
        // Image.fillAmount is clamped to 0..1, so adding 0.01 every 0.02 s reaches 1 after about
        // 100 steps, roughly two seconds, and then the next scene index loads.
        if (loadingbar.fillAmount != 1)
        {
            loadingbar.fillAmount += 0.01f;
            StartCoroutine(loadlevel());
        }
        else
        {
            StopAllCoroutines();
            Application.LoadLevel(Application.loadedLevel + 1);
        }
     }
    public void BackClicked(GameObject obj)
	{
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void ButtonReleased(GameObject obj)
	{
		obj.transform.localScale = new Vector3(1,1,1);
	}
}
