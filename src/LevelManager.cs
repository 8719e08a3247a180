/*
 * Sets up a level scene from the levelno stored in PlayerPrefs. Start resets the static passenger
 * count and last parking spot, shows the saved cash, and for levels 1 to 15 shows the objective
 * dialog and picks a number of random parking spots. SetParking activates spots drawn from the
 * children of parkingpos and leaves the last one drawn in the static lastparking, which
 * PassengerDropMovement reads. Level 16, which ModeSelection.Free stores, gets no passengers and
 * no spots.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour 
{
 public static int LevelTotalCoin;
 public GameObject objectivedialoge;
 public GameObject Civilians;
 int rand;
 public GameObject parkingpos;
 public static int passenger;
 public Text cashtext;
 public Sprite redpoint;
 /// <summary>
 /// Static so other scripts can reach it; static fields survive scene loads, so Start clears it and
 /// passenger on every load.
 /// </summary>
 public static GameObject lastparking;
		


 void Start () 
 {
	lastparking = null;
	passenger = 0;
        cashtext.text = PlayerPrefs.GetInt ("cash").ToString ();
        // Levels map to passenger and spot counts in steps: level 1 gives 3 and 1, levels 2-3 give
        // 5 and 2, 4-7 give 8 and 3, 8-11 give 11 and 4, 12-14 give 14 and 5, and 15 gives 17 and
        // 6. Any other value, including a missing key read as 0, leaves passenger at 0 and sets
        // nothing up.
        if (PlayerPrefs.GetInt ("levelno") == 1)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 3;
            SetParking (1);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 2)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 5;
            SetParking (2);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 3)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 5;
            SetParking (2);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 4)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 8;
            SetParking (3);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 5)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 8;
            SetParking (3);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 6)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 8;
            SetParking (3);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 7)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 8;
            SetParking (3);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 8)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 11;
            SetParking (4);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 9)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 11;
            SetParking (4);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 10)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 11;
            SetParking (4);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 11)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 11;
            SetParking (4);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 12)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 14;
            SetParking (5);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 13)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 14;
            SetParking (5);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 14)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 14;
            SetParking (5);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 15)
        {
            objectivedialoge.SetActive (true);
            StartCoroutine (objectivedisappear ());
            passenger = 17;
            SetParking (6);
        }
        else if (PlayerPrefs.GetInt ("levelno") == 16)
        {
        }
     }
	
 IEnumerator objectivedisappear()
 {
     yield return new WaitForSeconds (2f);
 }
	
 public void SetParking(int num)
 {
 for (int a = 0; a < num; a++)
 {
	// Picks a spot, activates it and then unparents it, which removes it from childCount so it
	// can't be drawn again; with 10 spots and num 3 the draws come from 10, then 9, then 8. num
	// must not exceed the child count, since once no children are left GetChild fails.
	rand = Random.Range (0, parkingpos.transform.childCount);
	parkingpos.transform.GetChild (rand).gameObject.SetActive (true);
	// Overwritten on each pass, so after the loop it holds the last spot activated.
	lastparking = parkingpos.transform.GetChild (rand).gameObject;
	parkingpos.transform.GetChild (rand).parent=null;
 }
 }
}
