/*
 * Turns its object about the vertical axis at rotateSpeed degrees per second while the state is
 * moveLeft or moveRight, as set by turnLeft, turnRight and defaultState. The yaw is kept in
 * offset_Y, seeded from the start rotation, and each turning frame also sets the x and z angles to
 * 0. moveUp and moveDown have no case in Update, so they hold the current rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGunMovementScript : MonoBehaviour {

	// Use this for initialization
	public float rotateSpeed;
	GunState gunState;
	int index;
	float offset_Y;
	float offset_X;
	public GameObject gunBarrelObj;
	public static MainGunMovementScript instance;
	public enum GunState
	{
		   defaultState,
		   moveLeft,
		   moveRight,
		   moveUp,
		   moveDown
	}
	void Start () 
	{
		instance = this;
		// Seeding from the current yaw keeps the first turn from snapping back to 0 degrees.
		offset_Y = transform.eulerAngles.y;

	}
	
	// Update is called once per frame
	void Update ()
	{


		switch (gunState) {
		case GunState.defaultState:

			break;

		case GunState.moveLeft:
			// At rotateSpeed 30 and 60 frames per second, each frame subtracts 0.5 degrees.
			offset_Y -= rotateSpeed * Time.deltaTime;
			transform.eulerAngles = new Vector3 (0f, offset_Y, 0f);
				break;
		case GunState.moveRight:
			offset_Y += rotateSpeed * Time.deltaTime;
			transform.eulerAngles = new Vector3 (0f, offset_Y, 0f);
				break;
		}
	}

	public void defaultState()
	{
		gunState = GunState.defaultState;
	}
	public void turnLeft()
	{
		gunState = GunState.moveLeft;
	}
	public void turnRight()
	{
		
		gunState = GunState.moveRight;
	}



}
