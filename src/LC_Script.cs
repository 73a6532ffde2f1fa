/*
 * Counts up three result labels one after another once the object is enabled: enemies killed in
 * the level, then coins earned in the level, then the stored total coins. Each count is an iTween
 * value tween whose update callback writes its label, and the next tween starts from that callback
 * once the reported value equals its target. Enabling it also raises the stored unlocked-level
 * count by one when the current level is above it, and after 2 seconds shows an ad unless the
 * no-ads flag is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LC_Script : MonoBehaviour {

	// Use this for initialization
	public Text[] lc_Coins = new Text[3];
	void OnEnable () {
		iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",GameManger.instance.enemiesKilledInCurrentLevel,"delay",2,"time",1,"onupdate","EnemiesKilled"));
		// The count only ever rises by one: finishing level 3 with 2 levels unlocked stores 3, and
		// replaying level 2 with 3 unlocked changes nothing.
		if(GameEnums.iCurrentLevel> PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels))
		{
			PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) + 1);
		}
		// Two seconds matches the delay of the first tween, so the ad check runs as the counting
		// starts.
		Invoke("delayAdd",2);
			
	}

	void delayAdd()
	{
		if(PlayerPrefs.GetInt(GameEnums.NoAdsDone) != 1)
		{
			GameManger.instance.ShowAds();
		}


	}

	void EnemiesKilled(int newValue)
	{
		lc_Coins[0].text = "击败敌人 : "+ newValue.ToString();
		// Reaching the final value chains the coin tween; intermediate values only update the
		// text.
		if (newValue == GameManger.instance.enemiesKilledInCurrentLevel) 
		{
			iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",GameManger.instance.coinsInCurrentLevel,"delay",0.2,"time",1,"onupdate","coinsInCurrentLevel"));
		}
	}

	void coinsInCurrentLevel(int newValue)
	{
		lc_Coins[1].text =  "金币 : "+newValue.ToString();
		if (newValue == GameManger.instance.coinsInCurrentLevel) 
		{
			iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",PlayerPrefs.GetInt(GameEnums.TotalCoins),"delay",0.2,"time",1,"onupdate","totalCoins"));
		}
	}

	void totalCoins(int newValue)
	{
		lc_Coins[2].text = "总金币 : "+ newValue.ToString();
	}
}
