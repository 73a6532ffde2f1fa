using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An enemy's health: each attack lowers it by its damage; at 0 the enemy dies and pays its coins.
/// </summary>
public class EnemyScript : MonoBehaviour {

	public float health = 100f;
	public float missileDamage = 50f, bulletDamage = 10f, airForceDamage = 100f;
	public int coins = 50;
	public Image healthBar;
	float fullHealth;

	void Awake () {
		fullHealth = health;
	}

	public void enemyHelathBar(string attack) {
		if (health <= 0)
			return;
		TutorialScript.enemyName = name;
		health -= attack == "missile" ? missileDamage : attack == "bullet" ? bulletDamage : airForceDamage;
		if (healthBar) {
			healthBar.gameObject.SetActive(true);
			healthBar.fillAmount = health / fullHealth;
		}
		if (health <= 0)
			die();
	}

	void die() {
		TutorialScript.enemyName = string.Empty;
		GameManger.instance.enemiesKilledInCurrentLevel++;
		GameManger.instance.coinsInCurrentLevel += coins;
		GameManager.instance.totalCoins += coins;
		PlayerPrefs.SetInt(GameEnums.TotalCoins, GameManager.instance.totalCoins);
		Destroy(gameObject);
	}
}
