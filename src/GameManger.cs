/*
 * Runs one level scene: it spawns the selected tank, collects enemies, counts down the level
 * timer, tracks player health, and switches between in-game, paused, failed and won states through
 * the GameState field that Update checks. Update does work only in the in-game state, so every
 * popup method stops the timer and the air strike by setting a different state. An air strike
 * starts in the showBlastEffect coroutine and then hits one collected enemy per 0.7 seconds inside
 * Update. Most end and pause screens first ask the current Android activity to show an ad, then
 * play sound through SoundManager and activate a page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManger : MonoBehaviour
{
    public GameObject cam1, cam2;

    public GameObject levelCompletePage;

    public GameObject levelFailedPage;

    public GameObject pausePage;

    public GameObject playerBulletHitEffectFadeIn, playerBulletHitEffectFadeOut;

    public GameObject upgradeTankPopUp;

    /// <summary>
    /// Set in Awake, so each newly loaded level scene replaces the previous reference.
    /// </summary>
    public static GameManger instance = null;

    //----------- Variables for AD Config -----------//
    public static float currentTime = -60;
    float Adtimer = 60f;
    //-----------------------------------------------//

    public bool isTutorialFinish = true;

    /// <summary>
    /// Current game state; Update, the timer and the health check all read it to decide whether to
    /// act.
    /// </summary>
    public GameState buttonClick;

    public int tankNo;

    public GameObject playerHealthBar;
    public Text timmerText;
    public int LevelTime = 150;
    public int start_time = 0;

    private int min, sec, remainingTime;

    public GameObject[] tankList = new GameObject[5];

    /// <summary>
    /// Maximum shield per tank index, filled in Start and used as the divisor in
    /// playerHealthBarStatus.
    /// </summary>
    public Dictionary<int, int> playerSheild = 
        new Dictionary<int, int>();

    public List<GameObject> enemiesObj = 
        new List<GameObject>();
    /// <summary>
    /// Position in enemiesObj of the next enemy for the air strike to hit.
    /// </summary>
    private int enemyIndex;

    public int enemiesKilledInCurrentLevel;

    public int coinsInCurrentLevel;

    private void Awake()
    {
        instance = this;
        tankNo = GameEnums.i_CurrentTrainSelected;
        // The tank index comes from the selection stored in GameEnums, so tankList must hold a
        // prefab at that index.
        GameObject.Instantiate(tankList[tankNo], 
            tankPos.transform.position,
            tankPos.transform.rotation);

        // This runs after the tank is instantiated, so the newly spawned tank is among the objects
        // searched.
        playerObj = GameObject.FindGameObjectWithTag("Player");
    }

    void Start()
    {
        playerSheild[0] = 100;
        playerSheild[1] = 200;
        playerSheild[2] = 300;
        playerSheild[3] = 400;
        playerSheild[4] = 500;
        playerSheild[5] = 600;

        // Enemies with either tag go into one list; Update later checks the tag again to choose
        // which enemy script takes the damage.
        GameObject[] enemyObjList = GameObject
            .FindGameObjectsWithTag("Enemy");

        for (int i = 0; i < enemyObjList.Length; i++)
        {
            enemiesObj.Add(enemyObjList[i]);
        }

        GameObject[] standingEnemyObjList = GameObject

              .FindGameObjectsWithTag("StandingEnemy");

        for (int i = 0; i < standingEnemyObjList.Length; i++)
        {
            enemiesObj.Add(standingEnemyObjList[i]);
        }

        cam2 = GameObject.FindGameObjectWithTag("GunCamera");
        // The gun camera starts off, and camZoomStatus switches between it and cam1.
        cam2.SetActive(false);
        remainingTime = LevelTime;
        if (isTutorialFinish)
            start_time = (int)(Time.time);
    }

    public GameObject airForceBlastEffect;

    public GameObject missileHitEffect;

    [HideInInspector]
    public GameObject playerObj;
    public GameObject tankPos;
    private float lastBlastTime = 0;

    private bool showAirForceBlastEffect;

    void Update()
    {
        if (buttonClick != GameState.ingameState)
            return;

        timmerFunctionality();

        if (showAirForceBlastEffect)
        {
            // This step fires once at least 0.7 seconds have passed since the last blast, or since
            // the strike began.
            if (0.7f - (Time.time - lastBlastTime) <= 0)
            {
                // After the last enemy has been hit, the index resets and the strike ends.
                if (enemyIndex == enemiesObj.Count)
                {
                    enemyIndex = 0;
                    showAirForceBlastEffect = false;
                    return;
                }

                if (enemiesObj.Count == 0)
                {
                    return;
                }


                // Enemies destroyed before the strike are skipped, but the index still advances
                // past them.
                if (enemiesObj[enemyIndex] == null)
                {
                }
                else
                {
                    Instantiate(
                            airForceBlastEffect,
                            enemiesObj[enemyIndex].transform.position,
                            transform.rotation);

                    SoundManager.instance.playBlastSound();

                    if (enemiesObj[enemyIndex].tag != "Enemy")
                        enemiesObj[enemyIndex].GetComponent<standingEnemyScript>()
                                            .enemyHelathBar("airForce");
                    else
                        enemiesObj[enemyIndex].GetComponent<EnemyScript>()
                        .enemyHelathBar("airForce");
                }

                lastBlastTime = Time.time;
                enemyIndex++;
            }
        }
    }

    /// <summary>
    /// Starts at -1 so that the first zoom call makes it 0 and turns the gun camera on.
    /// </summary>
    int count = -1;

    /// <summary>
    /// Switches between the two cameras: -1 becomes 0, which shows cam2; the next call makes it 1,
    /// shows cam1 and subtracts 2, so it is back to -1 for the next call.
    /// </summary>
    public void camZoomStatus() {
        count++;
        if (count == 0)
        {
            cam2.SetActive(true);
            cam1.SetActive(false);
        }
        else
        {
            cam2.SetActive(false);
            cam1.SetActive(true);
            count -= 2;
        }
    }

    public void timmerFunctionality()
    {
        if (remainingTime > 0)
        {
            if (buttonClick != GameState.levelFailedState)
            {
                if (isTutorialFinish)
                {
                    // Whole seconds left in the level: with LevelTime 150 and 95 seconds gone,
                    // this is 55, so min is 0 and sec is 55.
                    remainingTime = LevelTime - ((int)Time.time - start_time);
                    min = remainingTime / 60;
                    sec = remainingTime % 60;

                    // In the last ten seconds the timer sound plays on every frame.
                    if (min == 0 && sec < 10)
                    {
                        SoundManager.instance.playTimmer();
                    }
                }
            }

            timmerText.text = "时间 - " + min.ToString("00 ")
                    + ":" + sec.ToString(" 00");

        }
        else if(buttonClick != GameState.levelWinState)
        {
            buttonClick = GameState.levelFailedState;
            Debug.Log("Timer OFF");

            showLevelFailPopUp();
        }
    }

    public IEnumerator showPlayerHitEffect()
    {
        Instantiate(
            missileHitEffect,
            playerObj.transform.position,
            playerObj.transform.rotation);

        // This expects a jetPlane component on the main camera.
        Camera.main.GetComponent<jetPlane>().ShakeCamera();

        // The red hit overlays fade in for 0.8 seconds and then fade out for another 0.8 seconds.
        playerBulletHitEffectFadeIn.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        playerBulletHitEffectFadeIn.SetActive(false);

        playerBulletHitEffectFadeOut.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        playerBulletHitEffectFadeOut.SetActive(false);
    }

    public void upgradePopUpNextBtn()
    {
        showLevelFailPopUpAfterUpgradePopUp();
        upgradeTankPopUp.SetActive(false);
    }

    public void upgradePopUpgradeBtn()
    {
        SceneManager.LoadScene("TrainSelection");
    }
    public void playerHealthBarStatus(float healthValue)
    {
        SoundManager.instance.playBlastSound();
        // Damage is taken as a fraction of the tank's shield; for tank 1 (shield 200), 50 damage
        // lowers the bar by 0.25.
        playerHealthBar.GetComponent<Image>()
            .fillAmount -= 
            healthValue / playerSheild[tankNo];

        // Below 10% fill, the level fails once; the state check stops the popup from opening again
        // on later hits.
        if (playerHealthBar.GetComponent<Image>()
            .fillAmount < 0.1 && buttonClick != GameState.levelFailedState)
        {
            showLevelFailPopUp();
        }
    }

    public void ShowAds()
    {
        // This only records when the ad window last reset, at most once every 60 seconds; the
        // starting value of -60 lets the first call pass.
        if (Time.time > currentTime + Adtimer)
        {
            currentTime = Time.time;
        }
    }

    public void startNextLevel()
    {
        SceneManager.LoadScene("TrainSelection");
    }

    public void restartLevel()
    {
        SceneManager.LoadScene("Level" + GameEnums.iCurrentLevel);
    }

    public void homePage()
    {
        SceneManager.LoadScene("TrainSelection");
    }

    public void resumeLevel()
    {
        buttonClick = GameState.ingameState;
        pausePage.SetActive(false);
    }

    public void showLevelFailPopUp()
    {
        // Calls a Java method named ShowAD on the current Android activity through the JNI bridge;
        // the using blocks dispose of both Java references.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ShowAD");
        }

        buttonClick = GameState.levelFailedState;
        // Past level 2, the upgrade popup comes first, and its Next button leads to
        // showLevelFailPopUpAfterUpgradePopUp.
        if (GameEnums.iCurrentLevel > 2)
        {
            SoundManager.instance.playLevelFailedMusic();
            SoundManager.instance.BackGroundSource.mute = false;
            upgradeTankPopUp.SetActive(true);
        }
        else
        {
            SoundManager.instance.playLevelFailedMusic();
            SoundManager.instance.BackGroundSource.mute = false;
            levelFailedPage.SetActive(true);
        }        
    }
    public void showLevelFailPopUpAfterUpgradePopUp()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ShowAD");
        }

        SoundManager.instance.playLevelFailedMusic();
        SoundManager.instance.BackGroundSource.mute = false;
        levelFailedPage.SetActive(true);
    }

    public void showLevelWinPopUp()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ShowAD");
        }

        // Moves on to the next level, then unlocks one more level only if that level is beyond the
        // saved count; from level 3 with 3 unlocked, the current level becomes 4 and the unlocked
        // count becomes 4.
        GameEnums.iCurrentLevel++;
        if (GameEnums.iCurrentLevel >
            PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels))
        {
            PlayerPrefs.SetInt(
                GameEnums.sTotalUnlockedLevels,
                PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) + 1);

            Debug.Log(
                "Increase Level: "
                + PlayerPrefs.GetInt(
                    GameEnums.sTotalUnlockedLevels));
        }

        buttonClick = GameState.levelWinState;
        SoundManager.instance.playLevelWinMusic();
        SoundManager.instance.BackGroundSource.mute = false;
        levelCompletePage.SetActive(true);
    }

    public void showGameWinPopUp()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ShowAD");
        }

        buttonClick = GameState.gameWinState;
    }

    public void showPausePage()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ShowAD");
        }

        buttonClick = GameState.pauseState; pausePage.SetActive(true);
    }

    public GameObject airSupportTxt;

    public void callAirForce()
    {
        // The tank gun controller starts the strike itself; this method only hides the prompt text
        // afterwards.
        RTCTankGunController.instance.callAirForce();
        
        if (airSupportTxt)
        {
            airSupportTxt.SetActive(false);
        }
    }

    /// <summary>
    /// Waits 0.4 seconds before the music and 0.6 seconds more before Update starts blasting, so
    /// the first enemy is hit 0.7 seconds after that.
    /// </summary>
    public IEnumerator showBlastEffect()
    {
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.playAirForceMusic();
        yield return new WaitForSeconds(0.6f);
        showAirForceBlastEffect = true;
        lastBlastTime = Time.time;
    }

    /// <summary>
    /// implementation for mobile
    /// </summary>

    public void requestToTurnGunLeft()
    {
        MainGunMovementScript.instance.turnLeft();
    }

    public void requestToTurnGunRight()
    {
        MainGunMovementScript.instance.turnRight();
    }

    public void requestToTurnGunStop()
    {        
        MainGunMovementScript.instance.defaultState();
    }
  
    public void gunFire()
    {
        RTCTankGunController.instance.Shooting();
    }

    public void smallGunFireDown()
    {
        RTCTankGunController.instance.smallGunBtnDown();
    } 
    
    public void smallGunFireUp()
    {
        RTCTankGunController.instance.smallGunBtnUp();
        // Releasing the button also stops the machine gun sound.
        SoundManager.instance.stopMachineGun();
    }

    /// <summary>
    /// Only ingameState lets Update run the timer and the air strike.
    /// </summary>
    public enum GameState {
        ingameState,
        levelFailedState,
        levelWinState,
        gameWinState,
        pauseState
    };
}
