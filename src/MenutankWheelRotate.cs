using UnityEngine;

public class MenutankWheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!MenuTankScript.stopTank)
		{
			// 150 degrees per second about local x, until the shared stop flag is set.
			transform.Rotate(Vector3.right*Time.deltaTime*150);
		}
	}
}
