/*
 * Drives the level-selection screen. Awake makes sure a stored unlocked-level count exists,
 * defaulting to 1, and Start paints every level button from it and shows the total coins. Start
 * also counts visits in PlayerPrefs and, on each even visit, opens the store popup after 2 seconds
 * unless no-ads is bought and at least 10 levels are unlocked. Clicking a level beyond the
 * unlocked count does nothing; any other level sets the scene name and current level and goes
 * through the Loading scene. Unlocking all levels spends 100000 coins and repaints the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public GameObject[] LevelButton;
	public static LevelSelection instance;
	public GameObject StorePopUp;
	public GameObject storeBtn;
	public Text totalCoins;
	public Sprite[] _sprites;

	void Awake()
	{
		instance = this;


		// Awake runs before Start, so CheckForLocks in Start always finds this key set.
		if(!PlayerPrefs.HasKey(GameEnums.sTotalUnlockedLevels))
		{
			PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 1);
		}
	}

	void Start () {
		
		SoundManager.instance.startBackGoundMusic(0);
		instance = this;
		CheckForLocks ();
	
		 totalCoins.text = GameManager.instance.totalCoins.ToString();

		if(!PlayerPrefs.HasKey(GameEnums.PageCount_LevelSelection))
		{
			PlayerPrefs.SetInt(GameEnums.PageCount_LevelSelection, 1);		// Initially kept 1
		}
		else
		{
			// The first visit stores 1 and each later visit adds one, so the check below pops the
			// store on visits 2, 4, 6 and so on.
			PlayerPrefs.SetInt(GameEnums.PageCount_LevelSelection, PlayerPrefs.GetInt(GameEnums.PageCount_LevelSelection) + 1);
		}

		if(PlayerPrefs.GetInt(GameEnums.PageCount_LevelSelection)%2 == 0)
		{
			if(PlayerPrefs.GetInt(GameEnums.NoAdsDone) == 1 && PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= 10)
			{
				Debug.Log("All purchase done>> no need to pop up");

			}
			else
			{
				Invoke("ShowStore",2);
			}
		}


	}


	public void ShowStore()
	{
		iTween.ScaleTo(StorePopUp, iTween.Hash("x",1,"y",1,"time",2,"delay",0.2f,"easetype", iTween.EaseType.easeOutExpo));
	}

	public void CheckForLocks()
	{
		int total_Unlock =  PlayerPrefs.GetInt (GameEnums.sTotalUnlockedLevels);
		Debug.Log("Total Unlock levels: "+total_Unlock);
		SetUnlockedLevelCount(total_Unlock);

	}

	public void UnlockALLLevels()
	{

		// The balance must be strictly above 100000; exactly 100000 coins unlocks nothing.
		if(PlayerPrefs.GetInt(GameEnums.TotalCoins) > 100000)
		{
			// Stores 11 as the unlocked count, which OnLevelClick then treats as the highest
			// playable level.
			PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 11);
			PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) - 100000);
			GameManager.instance.totalCoins = PlayerPrefs.GetInt (GameEnums.TotalCoins);
			totalCoins.text = GameManager.instance.totalCoins.ToString();
			CheckForLocks();
		}
	}

	void SetUnlockedLevelCount(int totalUnlocked)
	{
		
		// Button indexes are zero-based while the count is one-based: with 3 unlocked, buttons 0
		// to 2 get _sprites[0] with their child text shown, and buttons 3 onward get _sprites[1]
		// with the text hidden.
		for(int i=0;i<LevelButton.Length;i++)
		{
			if(i>=totalUnlocked)
			{
				Debug.Log("Unlocked: " );
				LevelButton[i].GetComponent<Image>().sprite = _sprites[1];
				LevelButton[i].transform.GetChild(0).GetComponent<Text>().enabled = false;
			}
			else
			{
				Debug.Log("Locked: " );
				LevelButton[i].GetComponent<Image>().sprite = _sprites[0];
				LevelButton[i].transform.GetChild(0).GetComponent<Text>().enabled = true;
			}
		}
	}


	public void OnBackClick()
	{
		GameEnums.sSceneToBeLoaded = "TrainSelection";
		SceneManager.LoadScene("Loading");
	
	}

	public void OnLevelClick(int level)
	{
		Debug.Log("Dev>>>> Onlevelclick: "+level);
		SoundManager.instance.playButtonClick();
		Debug.Log ("OnLevelClick" + PlayerPrefs.GetInt (GameEnums.sTotalUnlockedLevels));
		// Levels are numbered from 1, so with a count of 3, level 3 loads and level 4 returns
		// here.
		if (level > PlayerPrefs.GetInt (GameEnums.sTotalUnlockedLevels)) 
		{
			Debug.Log ("you have clicked on unlocked level...");
			return;
		}
		// The Loading scene reads sSceneToBeLoaded, so it must be set before LoadScene; since
		// LoadScene completes on a later frame, setting iCurrentLevel afterwards still happens
		// before that scene runs.
		GameEnums.sSceneToBeLoaded = "Level" + level;
		SceneManager.LoadScene("Loading");
		Debug.Log ("OnLevelClick" + level);
		GameEnums.iCurrentLevel = level;
	}
}
