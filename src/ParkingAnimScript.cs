/*
 * Cycles the first three children of this object through four on/off patterns, half a second each,
 * and repeats forever by starting a new copy of the coroutine; the object needs at least three
 * children.
 */
using System.Collections;
using UnityEngine;


public class ParkingAnimScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	StartCoroutine (animate());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator animate()
	{
		// Each pattern hides one child and shows the other two: child 0, then child 1, then child
		// 2, then child 1 again, so one full loop takes two seconds.
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild(2).gameObject.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (animate());
	}
}
