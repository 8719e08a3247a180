/*
 * Chooses between career and free play. Free stores levelno 16 and sets the free flag, and Career
 * clears it. Play then either loads the next scene at once or, in free mode, fills a loading bar
 * and loads the scene two indices ahead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour {

    public GameObject loading;
    public Image loadingbar;
    public SoundManager sound;

    /// <summary>
    /// Defaults to false, so Play without a choice takes the career path.
    /// </summary>
    private bool free;
	// Use this for initialization
	void Start () 
	{
	    
	}
	
	public void Career()
	{
		sound.ButtonClickSound ();
		free = false;
	}
	public void Free()
	{
		sound.ButtonClickSound ();
        PlayerPrefs.SetInt("levelno", 16);
        free = true;
    }
	public void Back()
	{
		sound.ButtonClickSound ();
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void Play()
	{
		sound.ButtonClickSound ();
        if (free)
        {
            loading.SetActive(true);
            StartCoroutine(loadlevel());
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
		
	}

	IEnumerator loadlevel()
	{
        yield return new WaitForSeconds(0.02f);
        if (loadingbar.fillAmount != 1)
        {
            loadingbar.fillAmount += 0.01f;
            StartCoroutine(loadlevel());
        }
        else
        {
            StopAllCoroutines();
            // Skips the scene at index +1 that career mode goes to; the bar fills as in
            // LevelSelectionScript, about 100 steps of 0.02 s.
            Application.LoadLevel(Application.loadedLevel + 2);
        }
    }
}
