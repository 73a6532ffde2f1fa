using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A short wait, so that the spinner shows.
		Invoke("ieRequestToLoadNextScene", 1f);
	}
	
	public void ieRequestToLoadNextScene()
	{
		// Nothing loads when no target scene was set.
		if(GameEnums.sSceneToBeLoaded == string.Empty)
		{
			return;
		}
		SceneManager.LoadScene(GameEnums.sSceneToBeLoaded );
	}
}
