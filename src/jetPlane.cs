using UnityEngine;

/// <summary>
/// One component whose flags pick its job: with no flag set it flies forward and is destroyed after
/// 10 s, a blast effect is destroyed after 2 s, an arrow faces "Destination", and the main camera
/// shakes.
/// </summary>
public class jetPlane : MonoBehaviour {

	public bool isBlastEffect;
	public bool isArrow;
	public bool isMainCamera;
	GameObject destination;

	Vector3 originPosition;
	Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;

	// Use this for initialization
	void Start () {


		//-------Blast Plane-------
		if(!isBlastEffect && !isArrow && !isMainCamera)
		{
			Destroy(gameObject, 10f);
		}

		//---Destroy Blast Effect---
		if (isBlastEffect) 
		{
			Destroy(gameObject, 2f);
		}

		//-------Show Arrow Towards Destination-------
		if(isArrow)
		{
			// Looked up only once, so an object named "Destination" must exist when Start runs,
			// because Update uses it every frame.
			destination = GameObject.Find ("Destination");
		}




	}
	
	// Update is called once per frame
	void Update () {
		
		//-------Blast Plane-------
		//----Move Plane Forward---
		if(!isBlastEffect && !isArrow && !isMainCamera)
		{
			transform.Translate(Vector3.forward * Time.deltaTime*40);
		}

		//-------Show Arrow Towards Destination-------
		if(isArrow)
		{
			transform.LookAt (destination.transform);
		}

		//-------ON:Explosion Shake Camera-------
		if(isMainCamera)
		{
			if (shake_intensity > 0) 
			{
				// transform rotation and postion is chaning
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
		

			// Each quaternion component moves by up to 0.2 × intensity, so at 0.1 that is ±0.02
			// per component.
			transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .2f,originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .2f,originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .2f,originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .2f);

			// Decay is applied per frame, not per second: 0.1 falling by 0.02 shakes for about
			// five frames.
			shake_intensity -= shake_decay;
			}
			else
			{
			// When the shake ends, following resumes from wherever the last shake frame left the
			// camera.
			if(!GetComponent<SmoothFollow>().enabled)
				// Enable back animation
			GetComponent<SmoothFollow>().enabled = true;
			}

		
		}

	}

	// For Explosion Shake Camera
	public void ShakeCamera()
	{
		// Disable animation
		GetComponent<SmoothFollow>().enabled = false;

		// Original postion and rotation
		originPosition = transform.position;
		// Shake offsets are taken around this pose, so it is captured after following stops and
		// before intensity is set.
		originRotation = transform.rotation;

		// Careate shake
		shake_intensity = .1f;
		shake_decay = 0.02f;

	}

}
