using UnityEngine;

public class LoadingRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns clockwise at 100 degrees per second, whatever the frame rate.
		gameObject.GetComponent<RectTransform> ().Rotate (0f, 0f, -100f * Time.deltaTime);

	}
}
