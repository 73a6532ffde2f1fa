/*
 * Counts up the same three result labels as the level-complete screen, chaining each iTween value
 * tween from the previous one's final update, and shows an ad after 2 seconds unless the no-ads
 * flag is 1. It leaves the unlocked-level count untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class LF_Script : MonoBehaviour {

	// Use this for initialization
	public Text[] lf_Coins = new Text[3];
	void OnEnable () {
		iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",GameManger.instance.enemiesKilledInCurrentLevel,"delay",2,"time",1,"onupdate","EnemiesKilled"));

		// Runs together with the first tween's 2-second delay, independently of the counting
		// chain.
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
		lf_Coins[0].text = "击败敌人 : "+ newValue.ToString();
		// The coin tween starts only when the killed count has reached its target value.
		if (newValue == GameManger.instance.enemiesKilledInCurrentLevel) 
		{
			iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",GameManger.instance.coinsInCurrentLevel,"delay",0.2,"time",1,"onupdate","coinsInCurrentLevel"));
		}
	}

	void coinsInCurrentLevel(int newValue)
	{
		lf_Coins[1].text =  "金币 : "+newValue.ToString();
		if (newValue == GameManger.instance.coinsInCurrentLevel) 
		{
			iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",PlayerPrefs.GetInt(GameEnums.TotalCoins),"delay",0.2,"time",1,"onupdate","totalCoins"));
		}
	}

	void totalCoins(int newValue)
	{
		lf_Coins[2].text = "总金币 : "+ newValue.ToString();
	}
}
