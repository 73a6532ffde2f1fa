using UnityEngine;

public class MenuTankGunScript : MonoBehaviour {

	// Use this for initialization
	public GameObject menuUiObj;
	public GameObject fireParticle;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// The gun animation stops, fire and blast start, and menu music follows 0.4 s later so it
	/// comes after the blast.
	/// </summary>
	public void showMenu()
	{
		GetComponent<Animator>().enabled = false;
		fireParticle.SetActive(true);
		SoundManager.instance.playBlastSound();
		Invoke("delayBgSound",0.4f);
	}

	void delayBgSound()
	{
		
		SoundManager.instance.startBackGoundMusic(0);
	}


}
