// Stand-in for the tank-controller asset's gun RTCTankGunController: main gun, machine gun and air strike.
using UnityEngine;

public class RTCTankGunController : MonoBehaviour
{
	public static RTCTankGunController instance;
	public GameObject jetPrefab;
	public float fireInterval = 0.1f;
	bool smallGunFiring;
	float nextShot;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		for (; smallGunFiring && Time.time >= nextShot; nextShot += fireInterval) Fire("bullet");
	}

	// A ray along the gun: an enemy hit takes the attack.
	void Fire(string attack)
	{
		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit) && hit.collider.GetComponent<EnemyScript>() != null)
			hit.collider.GetComponent<EnemyScript>().enemyHelathBar(attack);
	}

	public void Shooting()
	{
		Fire("missile");
	}

	public void smallGunBtnDown()
	{
		smallGunFiring = true;
		nextShot = Time.time;
		SoundManager.instance.machineGunSource.Play();
	}

	public void smallGunBtnUp()
	{
		smallGunFiring = false;
	}

	// The jet flies over, and GameManger blasts every enemy.
	public void callAirForce()
	{
		Instantiate(jetPrefab, transform.position + Vector3.up * 30, transform.rotation);
		GameManger.instance.StartCoroutine(GameManger.instance.showBlastEffect());
	}
}
