/*
 * On first launch, sends a single request and logs its result; a saved UniqueUser key stops it
 * from being sent again.
 */
using UnityEngine;
using System.Collections;

public class HitURL : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("UniqueUser"))
		{
			string url = "http://stats.example/counterapp/api/api/clickcount/app21";

			WWW www = new WWW( url );
			StartCoroutine(WaitForRequest(www));
			// The flag is saved at once, so a failed request is not sent again.
			PlayerPrefs.SetInt("UniqueUser", 1);
		}
	}

	IEnumerator WaitForRequest( WWW www )
	{

		yield return www;
		

		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.text);
		} else {
			Debug.Log("WWW Error: "+ www.error);
		}    
	}
}
