/*
 * Spins this object about its local z axis by rotationvalue degrees per frame, scaled by timeScale
 * so it stops while the game is paused.
 */
using UnityEngine;

public class RotateCoin : MonoBehaviour 
{
	public float rotationvalue;
	void Start () 
	{
		
	}
	
	void Update () 
	{
        transform.Rotate(new Vector3(0,0,rotationvalue * Time.timeScale));
	}
}
