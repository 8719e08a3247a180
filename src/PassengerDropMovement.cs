/*
 * Moves this object toward child 2 of the parking spot LevelManager activated last, turning to
 * face it every frame.
 */
using UnityEngine;

public class PassengerDropMovement : MonoBehaviour {

 public GameObject lastparking;
 void Start () 
 {
	lastparking = LevelManager.lastparking;
 }
	
 void Update () 
 {
    transform.LookAt(lastparking.transform.GetChild(2).position);
    // The step is 0.06 units per frame, not per second, so at 60 frames a second it moves 3.6
    // units a second.
    transform.position = Vector3.MoveTowards (transform.position, lastparking.transform.GetChild(2).position, 0.06f);
 }
}
