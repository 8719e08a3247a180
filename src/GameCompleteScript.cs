/*
 * Turns levelFailed on as a coroutine, then waits one frame.
 */
using System.Collections;
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {
	public GameObject levelFailed;

	public IEnumerator gameFail()
	{
		levelFailed.SetActive (true);
		yield return null;
	}
}
