/*
 * Controls the in-app purchase buttons, grays out and disables any purchase already recorded in
 * PlayerPrefs, and saves purchase results.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppManager : MonoBehaviour {

    public GameObject removeAds, unlockAll;

    void Start() {
        if (PlayerPrefs.GetInt(GameEnums.NoAdsDone)==1) {
            removeAds.GetComponent<Image>().color = new Color(.5f,.5f,.5f,.5f);
            removeAds.GetComponent<Button>().enabled = false;
        }

        // Ten or more unlocked levels counts as having bought unlock all.
        if (PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels) >= 10) {
            unlockAll.GetComponent<Image>().color = new Color(.5f, .5f, .5f, .5f);
            unlockAll.GetComponent<Button>().enabled = false;
        }
    }

    void Update() {

    }

    public void OnNoadsPurchase() {
        PlayerPrefs.SetInt(GameEnums.NoAdsDone, 1);
        Debug.Log("OnNoADS purchase Successful");
    }

    public void OnUnlockAllPurchase()
    {
        // Marks the five trains with these indexes as unlocked through the GameManager singleton.
        GameManager.Instance.SetCurrentValueToDB(1,GAME_STATE.TRAIN_SELECTION);
		GameManager.Instance.SetCurrentValueToDB(2,GAME_STATE.TRAIN_SELECTION);
		GameManager.Instance.SetCurrentValueToDB(3,GAME_STATE.TRAIN_SELECTION);
		GameManager.Instance.SetCurrentValueToDB(4,GAME_STATE.TRAIN_SELECTION);
 		GameManager.Instance.SetCurrentValueToDB(5,GAME_STATE.TRAIN_SELECTION);
        // Sets the level count to 11, which passes the check of at least 10 that Start uses.
        PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 11);
        Debug.Log("Unlock all Successful");
    }
        

    public void OnClose() {
        // Scaling to zero hides the panel without deactivating it.
        transform.localScale = new Vector3(0,0,1);
    }
}
