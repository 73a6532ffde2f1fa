/*
 * Runs the main menu: it shows total coins, opens the store after 1 second when iMenuEnableIndex
 * is 2, and slides menu elements into place through the initUI coroutine. OnClick maps button
 * strings to actions, where Play calls an Android activity method and then loads the
 * train-selection scene directly, and Settings scales its panel between 0 and 1. initUI is started
 * by name, here and from MenuTankScript when the menu tank stops, so renaming it breaks those
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// initUI and showStore index up to 11, so the array set in the inspector needs at least 12
	/// entries.
	/// </summary>
	public GameObject[] menuUI = new GameObject[5];


	public GameObject Settings;
	public GameObject storeBtn;
	public GameObject NoConnection;
	public GameObject tankObj;
	public static MenuManager instance;
	public Text totalCoins;
	public Text promoText;

	// Use this for initialization
	void Start () {
		instance = this;
		totalCoins.text = GameManager.instance.totalCoins.ToString();
		Invoke("showStoreBtn",1f);
		StartCoroutine ("initUI");


	}

	void showStoreBtn()
	{
		// The garage's coins-plus button sets the index to 2 to open the store here.
		if (GameEnums.iMenuEnableIndex == 2)
			showStore();
	}

	public void More()
	{
		// Calls the Java method More on the current Unity Android activity; this only works in an
		// Android player.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("More");
			}
		}
	}


	public void OnClick(string str)
	{
		switch(str)
		{
		case "ClosePromo":
			Debug.Log("Close promo clicked");
			SoundManager.instance.startBackGoundMusic(0);
			SoundManager.instance.playButtonClick();
			// Restarting initUI plays the slide-in tweens again after the promo closes.
			instance.StartCoroutine ("initUI");
			break;

		case "ClickPromo":
			Debug.Log("Cross promo clicked");
			SoundManager.instance.startBackGoundMusic(0);

			SoundManager.instance.playButtonClick();
			instance.StartCoroutine ("initUI");
			break;


		case "Play":
			// The Java call ShowAD runs on the activity before the scene change is requested.
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("ShowAD");
				}
			}

			GameEnums.sSceneToBeLoaded = "TrainSelection";
			// Loads the target scene directly instead of going through the Loading scene, although
			// sSceneToBeLoaded is still set.
			SceneManager.LoadScene(GameEnums.sSceneToBeLoaded);
			SoundManager.instance.playButtonClick();
			break;

		case "LikeUs":
			SoundManager.instance.playButtonClick();
			break;

		case "Settings":
			iTween.ScaleTo(Settings,iTween.Hash("x",1,"y",1,"time",2,"delay",0.2f,"easetype", iTween.EaseType.easeOutExpo));
			SoundManager.instance.playButtonClick();
			// playImpactSound is started on SoundManager by name with 0.5 as its argument.
			SoundManager.instance.StartCoroutine("playImpactSound",0.5f);
			break;

		case "CloseSettings":
			// Closing shrinks the panel to zero scale in 0.3 seconds, faster than the 2-second
			// opening.
			iTween.ScaleTo(Settings,iTween.Hash("x",0,"y",0,"time",0.3,"delay",0.2f,"easetype", iTween.EaseType.easeOutExpo));
			SoundManager.instance.playButtonClick();
			break;

		case "Promo":
			SoundManager.instance.playButtonClick();
			break;

		}
	}

	void Delay()
	{
		NoConnection.SetActive (false);
	}


	public IEnumerator initUI()
	{
		// A zero wait still yields, so the tweens are set up on a later frame than the one that
		// started the coroutine.
		yield return new WaitForSeconds(0);
		// All five tweens move only the local y, start after 1.3 seconds and take 0.5 seconds;
		// index 8 is not moved, and index 9 gets its FadeEffectHandler enabled at once.
		iTween.MoveTo(menuUI[4].gameObject, iTween.Hash("y",-294.56,"time",0.5f,"delay",1.3,"islocal",true,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(menuUI[5].gameObject, iTween.Hash("y",-294.56,"time",0.5f,"delay",1.3,"islocal",true,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(menuUI[6].gameObject, iTween.Hash("y",-250,"time",0.5f,"delay",1.3,"islocal",true,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(menuUI[7].gameObject, iTween.Hash("y",-260.6,"time",0.5f,"delay",1.3,"islocal",true,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(menuUI[10].gameObject, iTween.Hash("y",250,"time",0.5f,"delay",1.3,"islocal",true,"easetype", iTween.EaseType.easeOutExpo));
		menuUI[9].GetComponent<FadeEffectHandler>().enabled = true;
	}

	IEnumerator onTweenComplete()
	{
		yield return 0;
		// Four impact sounds are started with the arguments 0.7, 1.3, 1.9 and 8.
		SoundManager.instance.StartCoroutine("playImpactSound",0.7f);
		SoundManager.instance.StartCoroutine("playImpactSound",1.3f);
		SoundManager.instance.StartCoroutine("playImpactSound",1.9f);
		SoundManager.instance.StartCoroutine("playImpactSound",8);
	}

	public void showStore()
	{
		// Opens the store popup at index 11 with the same 2-second ease-out scale used for
		// Settings.
		iTween.ScaleTo(menuUI[11].gameObject, iTween.Hash("x",1,"y",1,"time",2,"delay",0.2f,"easetype", iTween.EaseType.easeOutExpo));
	}


}
