using UnityEngine;

/// <summary>
/// Coins and owned tanks, kept over scenes: one instance, and a copy in a later scene destroys itself.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public static GameManager Instance { get { return instance; } }

	public int totalCoins;
	// One entry a tank; "1" is owned.
	public string[] TRAINS = new string[6];

	void Awake () {
		if (!keptOver(this, instance))
			return;
		instance = this;
		totalCoins = PlayerPrefs.GetInt(GameEnums.TotalCoins);
		// Tank 0 is owned from the first start.
		for (int i = 0; i < TRAINS.Length; i++)
			TRAINS[i] = i == 0 ? "1" : PlayerPrefs.GetString("TRAIN" + i);
	}

	// The first script of its kind is kept over scenes; a later copy destroys itself.
	public static bool keptOver(MonoBehaviour script, MonoBehaviour current) {
		if (current != null) {
			Destroy(script.gameObject);
			return false;
		}
		DontDestroyOnLoad(script.gameObject);
		return true;
	}

	public void SetCurrentValueToDB(int tank, GAME_STATE from) {
		TRAINS[tank] = "1";
		PlayerPrefs.SetString("TRAIN" + tank, "1");
	}

	public void RequestToBuyTrain(int price, int tank, GAME_STATE from) {
		if (totalCoins < price) {
			TrainSelectionHandler.Instance.NEC.SetActive(true);
			return;
		}
		totalCoins -= price;
		PlayerPrefs.SetInt(GameEnums.TotalCoins, totalCoins);
		SetCurrentValueToDB(tank, from);
		TrainSelectionHandler.Instance.ResetData();
	}
}
