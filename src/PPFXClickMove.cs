/*
 * Each left click whose raycast hits a collider tagged tagName sets a new target, and every frame
 * moves the object toward it by at most speed units per second, stopping exactly on it. The target
 * starts at the object's own position, so it stays put until the first hit.
 */
using UnityEngine;

public class PPFXClickMove : MonoBehaviour {
	
	public float speed = 5.0f;
	public string tagName = "plane";
	private Vector3 pos = new Vector3(0,0,0);
	
	void Start () 
	{
		pos = transform.position;
	}
	
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// A click that hits nothing, or a collider with another tag, keeps the previous
			// target.
			if (Physics.Raycast(ray, out hit))
			if (hit.collider.tag == tagName) {
				pos = hit.point;
			}
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, pos, step);
		
	}
	
	
}
