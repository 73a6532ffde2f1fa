/*
 * Destroys its own object time seconds after Start, using a coroutine wait.
 */
using UnityEngine;
using System.Collections;

public class PPFXCountdownDestruct : MonoBehaviour {

	public float time;

	void Start(){
		StartCoroutine (StartCountdown ());
	}
	
	IEnumerator StartCountdown(){
		yield return new WaitForSeconds (time);
		Destroy (gameObject);
	}
}
