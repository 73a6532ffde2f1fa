/*
 * Runs an in-game tutorial by switching hint objects on and off and popping buttons to full scale.
 * Start scales in two buttons, shows the first hint once the second tween ends, and clears
 * GameManger's tutorial-finished flag. Update polls objects tagged Enemy. After hideBulletText,
 * clearing all enemies brings back the first hint and two buttons. When the static enemyName
 * becomes non-empty, Update reacts once, based on how many enemies remain. joyStickBtn ends the
 * tutorial by recording start_time and setting the finished flag.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {


	public GameObject[] tutorialObjs = new GameObject[10];
	public GameObject[] buttonObjs = new GameObject[10];
		public GameObject isStopTrigger;

	public static string enemyName = string.Empty;
	private bool onlyOnce = false;
	private bool bulletFirePress = false;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(buttonObjs[2].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8, "delay", 1.5f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(buttonObjs[3].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8, "delay", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "showMoveTo", "oncompletetarget", this.gameObject));
		GameManger.instance.isTutorialFinish = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(bulletFirePress) {
			GameObject[] chk = GameObject.FindGameObjectsWithTag("Enemy");
		if(chk.Length == 0) {
			tutorialObjs[0].SetActive(true);
				tutorialObjs[3].SetActive(false);
				 buttonObjs[0].transform.localScale = new Vector3 (1f,1f,1f);
                        			buttonObjs[1].transform.localScale = new Vector3 (1f,1f,1f);
						bulletFirePress = false;
			}
		}
		// onlyOnce makes this block run once each time enemyName becomes non-empty, and the check
		// below resets it. Example: 2 enemies show buttons 4–6 and the bullet hint. 1 enemy hides
		// hint 4. More than 2 show the missile hint and hide hint 1. 0 enemies change nothing, but
		// onlyOnce is still set.
		if(enemyName != string.Empty && !onlyOnce) {
			
				
			GameObject[] chk = GameObject.FindGameObjectsWithTag("Enemy");
			
			if(chk.Length == 2) {
				buttonObjs[4].transform.localScale = new Vector3 (1f,1f,1f);
                			buttonObjs[5].transform.localScale = new Vector3 (1f,1f,1f);
				buttonObjs[6].transform.localScale = new Vector3 (1f,1f,1f);
				
				
				showBulletFire();
			}
			else if(chk.Length == 1) {
				tutorialObjs[4].SetActive(false);
					buttonObjs[4].transform.localScale = new Vector3 (1f,1f,1f);
                			buttonObjs[5].transform.localScale = new Vector3 (1f,1f,1f);
			}
			else if(chk.Length > 0) {
					buttonObjs[4].transform.localScale = new Vector3 (1f,1f,1f);
                			buttonObjs[5].transform.localScale = new Vector3 (1f,1f,1f);
						showMissileBtn();
						tutorialObjs[1].SetActive(false);
						
				
				
			}
			onlyOnce = true;
		}
		if(enemyName == string.Empty && onlyOnce) {
			onlyOnce = false;
		}
		
}

	private void showMoveTo() {
		tutorialObjs[1].SetActive(true);
	}
	
	private void showMissileBtn() {
		tutorialObjs[2].SetActive(true);
	}
	private void showZoomBtn() {
	}
	
	private void moveTo() {
	}
	
	/// <summary>
	/// Shows the bullet hint only if fire has not been pressed yet.
	/// </summary>
	private void showBulletFire() {
        			if(!bulletFirePress)
			tutorialObjs[3].SetActive(true);
	}
	
	public void joyStickBtn() {
		isStopTrigger.SetActive (true);
        buttonObjs[8].transform.localScale = new Vector3 (1f,1f,1f);
		showTimmerText();
	}
	
	private void showTimmerText() {
		tutorialObjs[0].SetActive(false);
		tutorialObjs[5].SetActive(true);
		// Time.time is cut down to whole seconds since startup.
		GameManger.instance.start_time = (int) Time.time;
		GameManger.instance.isTutorialFinish = true;
	}
	public void hideMissileText() {
			tutorialObjs[2].SetActive(false);
	}
	
	public void hideBulletText() {
			tutorialObjs[3].SetActive(false);
			bulletFirePress = true;
	}
}
