/*
 * Moves the object toward a clicked point on a collider tagged tagName, flattened to y 0, using a
 * coroutine that runs until the object is within radius of it. The anim flag lets only one Move
 * run at a time, so clicks during a move change only the stored distance, not the target.
 */
using UnityEngine;
using System.Collections;

public class PPFXClickMoveSmooth : MonoBehaviour {

	// Move With Smoothing.
	private float dist;
	private bool anim;
    public float speed = 5.0f;
    public string tagName = "plane";
    private float radius = 2f;
	
	// detect clicked object and smooth movement.

	void Update () 
	{
			if (Input.GetMouseButtonDown(0))
			{
	               Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	               RaycastHit hit;
			       if (Physics.Raycast(ray, out hit))
			           if (hit.collider.tag == tagName)
				       {
				                      // The distance is measured before the target is flattened;
				                      // if it is already within radius, Move ends at once and
				                      // clears anim.
				                      dist = Vector3.Distance(transform.position, hit.point); //Radius
	                                  if(!anim) 
		                              {
		                              anim=true;
		                              StartCoroutine(Move (hit.point));
		                              }
	                    }
           
			}
	}
	IEnumerator Move(Vector3 _newPos){
		// y over 0
		_newPos = new Vector3(_newPos.x,0,_newPos.z);
		
		while(dist>radius){
		float step = speed * Time.deltaTime;
		// Velocity starts at zero on each frame and the smooth time is speed times frame time, so
		// no momentum carries over from one frame to the next.
		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp(transform.position, _newPos, ref velocity, step);
		// The loop condition is rechecked against the flattened target every frame.
		dist=Vector3.Distance(transform.position, _newPos);
		yield return null;
		}
		anim=false;
		yield break;

	}
}
