/*
 * Switches between the normal view and a full-screen minimap. ClickOnMinimap hides both canvases,
 * enables the minimap camera and freezes time, and Cancel undoes each step and restores timeScale
 * to 1. The two calls must be paired, since nothing else here resets timeScale.
 */
using UnityEngine;
using UnityEngine.UI;



public class MiniMapController : MonoBehaviour {

	public GameObject mainCanvas;
	public GameObject minimapCanvas;
	public GameObject cancelButton;
	public GameObject MiniMapCamera;
	public  GameObject zoomButton;
	// Use this for initialization

	void Start () 
	{
	zoomButton.SetActive (true);
	cancelButton.SetActive (false);
	MiniMapCamera.SetActive (false);

	}
		
	// Update is called once per frame
	void Update () 
	{

	}

	public void ClickOnMinimap()
	{
	zoomButton.SetActive (false);
	cancelButton.SetActive (true);
	minimapCanvas.SetActive (false);
	mainCanvas.SetActive (false);
        MiniMapCamera.SetActive (true);
        Time.timeScale = 0;
    }

	public void Cancel()
	{
	zoomButton.SetActive (true);
	MiniMapCamera.SetActive (false);
	cancelButton.SetActive (false);
	minimapCanvas.SetActive (true);
	mainCanvas.SetActive (true);
    Time.timeScale = 1;
}

}
