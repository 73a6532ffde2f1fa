using UnityEngine;

public class MenuTankScript : MonoBehaviour {

	// Use this for initialization
	public GameObject leftTrackMesh;
	public GameObject rightTrackMesh;
	public GameObject maniGun;
	float i;
	/// <summary>
	/// Static, so the wheel scripts read one shared flag; cleared at each Start, so the tank drives
	/// in again on every menu visit.
	/// </summary>
	public static bool stopTank;
	public static MenuTankScript instance;

	void Start () 
	{
		instance = this;
		stopTank = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(stopTank)
		{
			return;
		}
		// An offset of Time.time / 6 scrolls one full texture repeat every 6 s, and the normal map
		// moves in step so the bumps match.
		leftTrackMesh.GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(Time.time/6,0f));
		rightTrackMesh.GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(Time.time/6,0f));

		leftTrackMesh.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap",new Vector2(Time.time/6,0f));
		rightTrackMesh.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap",new Vector2(Time.time/6,0f));


	}

	public void stopTankMovement()
	{
		stopTank = true;
		// Needs MenuManager.instance to be set already.
		MenuManager.instance.StartCoroutine ("initUI");
		GetComponent<Animator>().enabled = false;
		SoundManager.instance.startBackGoundMusic(3);
	}

	public void moveGun()
	{
		maniGun.GetComponent<Animator>().enabled = true;
		SoundManager.instance.startBackGoundMusic(2);
	}



}
