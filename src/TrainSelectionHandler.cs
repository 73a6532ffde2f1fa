/*
 * Runs the train selection screen, where the player browses trains, buys or plays them, and opens
 * reward popups. The shared index GameEnums.i_CurrentTrainSelected is the selected train.
 * ResetData redraws the screen from it, using GameManager.instance.TRAINS to tell whether that
 * train is unlocked. UI buttons call OnClick with a string, and after a 0.25 second delay
 * OnClickComplete picks a case in a switch on that string. Update polls the coin total each frame
 * and saves it to PlayerPrefs when it changes. The static clickIndex counts Start calls so that
 * returning to this screen can show the rate popup.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class TrainSelectionHandler : MonoBehaviour {

	//Instance
	private static TrainSelectionHandler _instance;
	/// <summary>
	/// Returns the cached handler. While the cache is null, each get searches the loaded scene
	/// again, so it can still return null if no handler exists yet.
	/// </summary>
	public static TrainSelectionHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType(typeof(TrainSelectionHandler)) as TrainSelectionHandler;
			}
			return _instance;
		}
		set
		{
			_instance = value;
		}
	}

	/// <summary>
	/// The length of trainSelectRef limits arrow navigation. trainPrice is indexed by the current
	/// selection when buying, so it needs one entry per reachable index.
	/// </summary>
	[SerializeField] private SelectionTrainScript[] 	trainSelectRef;
	[SerializeField] private int[] 						trainPrice;
	
	[HideInInspector] public bool isCamRotation;
	
	/// <summary>
	/// UI elements
	/// </summary>
	[Space(10)]
	[SerializeField] private Button 					leftArrow;
	[SerializeField] private Button 					rightArrow;
	[SerializeField] private Button 					buyBtn;
	[SerializeField] private Button 					playBtn;
	[SerializeField] private Image 						lockTexture;

    public GameObject RewardPopUp;
    public GameObject NEC;
	public GameObject SharePopUp;
    public GameObject RateUsPopUp;
    public GameObject OfferButton;


    public GameObject storePage;
    public GameObject storeBtn;
    /// <summary>
    /// Static, so it keeps its value across scene loads for the life of the process. It counts
    /// every Start call.
    /// </summary>
    public static int clickIndex;

    /// <summary>
    /// Total Coins
    /// </summary>
    [Space(10)]
	[SerializeField] private Text 						totalCoins;
	[SerializeField] private Text 						trainCost;
	/// <summary>
	/// Holds the last coin total shown on screen. Update compares against it so the label and
	/// PlayerPrefs are written only when the total changes.
	/// </summary>
	private int 										tempTotalCoins;

	public GameObject particleEffect;

    public GameObject otherGameAdvt;
	public GameObject[]  tanks = new GameObject[6];
	public GameObject[]  tankDetails = new GameObject[6];
    public GameObject[] tankPrice = new GameObject[6];
    public GameObject downloadOtherGamesPopUp;

    Rect myRect;

	public Image crossImageSprite;

	public GameObject youTubeBtn;

    /// <summary>
    /// Example: the total goes from 100 to 600, so the label shows "600" and 600 is saved once, and
    /// later frames write nothing. Because this field starts at 0, a total of 0 is never written
    /// from here.
    /// </summary>
    private void TotalCoinInfo(){
		if(GameManager.instance && GameManager.instance.totalCoins != tempTotalCoins) {
			tempTotalCoins = GameManager.instance.totalCoins;
            totalCoins.text = tempTotalCoins.ToString();
			PlayerPrefs.SetInt (GameEnums.TotalCoins, GameManager.instance.totalCoins);
		}
	}


	/// <summary>
	/// On the first Start clickIndex is 0, so no popup appears. Each later Start shows the rate
	/// popup unless ShareDone is 1. Start also restarts the music, and every call increments
	/// clickIndex.
	/// </summary>
	void Start () {
        SoundManager.instance.playBlastSound();
        SoundManager.instance.startBackGoundMusic(4);
        
        if (clickIndex > 0 && PlayerPrefs.GetInt("ShareDone") != 1)
        {
            OnClickComplete("rateUsPopUp");
        }
        clickIndex++;

    }
    private bool isPlayBtnEnable;
	void Update(){
		TotalCoinInfo ();
	}
	
	/// <summary>
	/// Refreshes the view each time the component is enabled, which includes before Start runs.
	/// </summary>
	void OnEnable() {
		OnButtonClickForTrainChange();
	}

    public UnityEngine.UI.Text RewardCoins;

	/// <summary>
	/// Adds 5000 coins only while the flag is still 0. The flag is then set in every case, so
	/// repeat calls add nothing and only hide the panel.
	/// </summary>
	public void requestOtherGameLink(){
		if (PlayerPrefs.GetInt ("otherGameLinkHit") == 0) {
			GameManager.instance.totalCoins  = GameManager.instance.totalCoins + 5000;
			PlayerPrefs.SetInt(GameEnums.TotalCoins, GameManager.instance.totalCoins);
		}
		PlayerPrefs.SetInt ("otherGameLinkHit", 1);
		otherGameAdvt.SetActive (false);
	}
	
	private void SetCameraToCurrentlySelectedTrain() {
	}
	
	void enableCameraTouched() {
		isCamRotation = true;
	}
	
	void OnButtonClickForTrainChange() {
		ResetData();
		isCamRotation = false;
		SetCameraToCurrentlySelectedTrain();
	}
	
	/// <summary>
	/// Hides the lock image, waits 0.1 seconds, then shows it only for a locked train. It reads
	/// isPlayBtnEnable after the wait, so a refresh that happens during the wait decides the final
	/// state.
	/// </summary>
	IEnumerator ieRequestToLockTexture() {
		lockTexture.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		lockTexture.gameObject.SetActive(!isPlayBtnEnable);
	}

	/// <summary>
	/// Sets the subscribed flag and adds 3000 coins without reading that flag here. It then saves
	/// the total, opens the channel page and hides its button.
	/// </summary>
	public void goToYouTubeChannel(){
                PlayerPrefs.SetInt("isYoutubeChannelSubscribed", 1);
                GameManager.instance.totalCoins = GameManager.instance.totalCoins + 3000;
                PlayerPrefs.SetInt(GameEnums.TotalCoins, GameManager.instance.totalCoins);
		Application.OpenURL ("https://www.youtube.com/channel/CHANNEL_ID/featured");
		youTubeBtn.SetActive (false);
	}

    /// <summary>
    /// Redraws the screen for the current selection. It sets the play button, buy button, price
    /// tag, lock image, visible tank and arrows, and spawns a particle effect.
    /// </summary>
    public void ResetData(){
		if (GameManager.instance) {
			totalCoins.text = GameManager.instance.totalCoins .ToString ();

		}
		Debug.Log ("CHK>>>>: " + GameEnums.i_CurrentTrainSelected);
		// A TRAINS entry equal to the string "1" means the train is unlocked. Any other value
		// counts as locked.
		isPlayBtnEnable = GameManager.instance.TRAINS[GameEnums.i_CurrentTrainSelected].Equals("1");
		StartCoroutine(ieRequestToLockTexture());
		playBtn.gameObject.SetActive(isPlayBtnEnable);
		
		// Index 0 never shows a buy button or price tag, whether or not it is unlocked.
		buyBtn.gameObject.SetActive(GameEnums.i_CurrentTrainSelected !=0 && !isPlayBtnEnable );
		tankPrice [GameEnums.i_CurrentTrainSelected].gameObject.SetActive (GameEnums.i_CurrentTrainSelected != 0 && !isPlayBtnEnable);
		
		Debug.Log ("i_currentTrainselected: " + GameEnums.i_CurrentTrainSelected);
        
        
		// Hides the previously shown tank before showing the new one; on the first call
		// previousTrain is 0.
		tanks [previousTrain].SetActive (false);
		tankDetails [previousTrain].SetActive (false);
		
		// Spawns a new copy of the effect at the template's position and rotation on every
		// refresh, including refreshes from OnEnable.
		Instantiate (particleEffect, particleEffect.transform.position, particleEffect.transform.rotation);
		
        	tanks [GameEnums.i_CurrentTrainSelected].SetActive (true);
		tankDetails [GameEnums.i_CurrentTrainSelected].SetActive (true);
		// Example with 6 trains: at index 0 only the right arrow shows, and at index 5 only the
		// left arrow shows, because 5 <= 4 is false.
		leftArrow.gameObject.SetActive(GameEnums.i_CurrentTrainSelected >= 1);
		rightArrow.gameObject.SetActive(GameEnums.i_CurrentTrainSelected <= (trainSelectRef.Length - 2));
	}
	
	/// <summary>
	/// The entry point for UI buttons. The string is handled by OnClickComplete after a 0.25 second
	/// delay.
	/// </summary>
	public void OnClick(string _click) {
		StartCoroutine(ieOnClick(_click));
	}
	
	IEnumerator RequestToLoadNextScene(float levelTime, string levelName, string nextLevelLoad) {
		// Stored in shared state before the wait, so that the Loading scene moves on to it.
		GameEnums.sSceneToBeLoaded = nextLevelLoad;
		yield return new WaitForSeconds(levelTime);
		SceneManager.LoadScene(levelName);
	}


    /// <summary>
    /// Scales the store page to full size over 2 seconds, after a 0.2 second delay, with an
    /// exponential ease-out.
    /// </summary>
    public void showStore(){
        iTween.ScaleTo(storePage, iTween.Hash("x", 1, "y", 1, "time", 2, "delay", 0.2f, "easetype", iTween.EaseType.easeOutExpo));

    }

	/// <summary>
	/// The train shown before the last arrow move. It changes only when an arrow actually moves the
	/// selection, and ResetData hides the tank at this index.
	/// </summary>
	private int previousTrain;

	
	IEnumerator ieOnClick(string _click) {
		yield return new WaitForSeconds(0.25f);
		OnClickComplete(_click);
	}
	
	/// <summary>
	/// Strings that match no case do nothing. Most cases play the click sound, but
	/// DownloadOtherGames and CloseDownloadPopUp do not.
	/// </summary>
	void OnClickComplete(string _click) {
		switch(_click) {

                
            case "BTN_FreeCoins":
                RewardPopUp.SetActive(true);
                SoundManager.instance.playButtonClick();
                break;

            case "RewardClose":
                RewardPopUp.SetActive(false);
                SoundManager.instance.playButtonClick();
                break;

            case "RewardWatch":
                Debug.Log("RewardWatch>>>>");
                RewardPopUp.SetActive(false);
                SoundManager.instance.playButtonClick();
                break;

            case "BTN_Offer":
                Debug.Log("Offer");

                // Shows the rate popup until the player has rated, and the share popup after that.
                if(PlayerPrefs.GetInt("RateDone") != 1 ){
                    RateUsPopUp.SetActive(true);
                }else{
                    SharePopUp.SetActive(true);
                }
                SoundManager.instance.playButtonClick();
                break;

            case "rateUsPopUp":
                RateUsPopUp.SetActive(true);
                SoundManager.instance.playButtonClick();
                break;
		case "buyBtn":
			// Sends the price and index of the current selection, so trainPrice must line up with
			// the train order.
			GameManager.instance.RequestToBuyTrain(trainPrice[GameEnums.i_CurrentTrainSelected],GameEnums.i_CurrentTrainSelected, GAME_STATE.TRAIN_SELECTION);
     	SoundManager.instance.playButtonClick();

            break;
		case "BTN_BACK":
			// Stored in the shared GameEnums before the Menu loads. The coin-plus case stores 2
			// instead.
			GameEnums.iMenuEnableIndex = 0;
			StartCoroutine(RequestToLoadNextScene(0, "Menu", "Menu"));
			SoundManager.instance.playButtonClick();
			break;
		case "BTN_FREE_CASH":
            Debug.Log("BTN_FREE_CASH");
            SoundManager.instance.playButtonClick();
            break;
		// At index 0 the selection stays the same, but the view is still refreshed and the click
		// sound still plays.
		case "leftArrow":
				if(GameEnums.i_CurrentTrainSelected > 0) {
						previousTrain = GameEnums.i_CurrentTrainSelected;
						GameEnums.i_CurrentTrainSelected -= 1;
						SoundManager.instance.playBlastSound();
				}

			OnButtonClickForTrainChange();
			SoundManager.instance.playButtonClick();
			break;
		case "rightArrow":
				if(GameEnums.i_CurrentTrainSelected < (trainSelectRef.Length - 1)) {
						previousTrain = GameEnums.i_CurrentTrainSelected;
						GameEnums.i_CurrentTrainSelected += 1;
						SoundManager.instance.playBlastSound();
				}
			OnButtonClickForTrainChange();
			SoundManager.instance.playButtonClick();
			break;
		case "playBtn":


            // Calls ShowAD on the current Android activity before loading the Loading scene, with
            // LevelSelection as the next scene.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowAD");
                }
            }

			StartCoroutine(RequestToLoadNextScene(0, "Loading", "LevelSelection"));
			SoundManager.instance.playButtonClick();
			break;
        case "TEX_COINS_PLUS":
            GameEnums.iMenuEnableIndex = 2;
            StartCoroutine(RequestToLoadNextScene(0, "Menu", "Menu"));
            SoundManager.instance.playButtonClick();
            break;

            case "CloseRate":
                Debug.Log("Rate Close");
                RateUsPopUp.SetActive(false);
				SharePopUp.SetActive(false);
                SoundManager.instance.playButtonClick();
                break;

            case "DownloadOtherGames":
                // Adds 2500 coins on every press, since no flag is checked. It then saves the
                // total and opens the store page.
                GameManager.instance.totalCoins = GameManager.instance.totalCoins + 2500;
                PlayerPrefs.SetInt(GameEnums.TotalCoins, GameManager.instance.totalCoins);
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
                downloadOtherGamesPopUp.SetActive(false);
                break;

            case "RateUs":
                Debug.Log("Rate Us");
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplegames.watertanksbattle");
                // Once this is set, BTN_Offer shows the share popup instead of the rate popup.
                PlayerPrefs.SetInt("RateDone", 1);
                RateUsPopUp.SetActive(false);
                SoundManager.instance.playButtonClick();
                break;

			case "ShareFB":
				Debug.Log ("ShareFB");
                // Set before calling Start, so that call skips the rate popup but still restarts
                // the music and increments clickIndex.
                PlayerPrefs.SetInt("ShareDone", 1);
				SharePopUp.SetActive (false);
                Start();
                GameManager.instance.totalCoins = GameManager.instance.totalCoins + 2000;
                PlayerPrefs.SetInt(GameEnums.TotalCoins, GameManager.instance.totalCoins);
                SoundManager.instance.playButtonClick();
                break;

			case "CloseShare":
				Debug.Log ("Share close");
				SharePopUp.SetActive (false);
                RateUsPopUp.SetActive(false);
                SoundManager.instance.playButtonClick();
                break;

            case "CloseDownloadPopUp":
                downloadOtherGamesPopUp.SetActive(false);
                break;
		}
	}
}
