/*
 * Fills in the level-complete panel each time it is enabled and updates saved progress through
 * PlayerPrefs. It shows the level's score, reward and their sum for GameMenuManager.levelNum, adds
 * that sum to the saved coins, and raises the unlocked level. It then picks one of two ad panels,
 * mutes audio, freezes time and requests an ad. The rate() button stores a flag so that later
 * enables hide the rate button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompletePanal : MonoBehaviour
{
    // Start is called before the first frame update

    public int[] levelScores;
    public int[] levelRewards;
    public Text score;
    public Text reward;
    public Text total;
    public Text levelnum;
    public GameObject removeAdsPanal;
    public GameObject completePanalAds;

    public GameObject rateusButton;
    void Start()
    {
      
    }
    private void OnEnable()
    {
        // levelNum is 1-based and the arrays are 0-based, so level 3 reads index 2; both arrays
        // need an entry for every level.
        score.text = levelScores[GameMenuManager.levelNum - 1].ToString();
        reward.text = levelRewards[GameMenuManager.levelNum - 1].ToString();
        // For example, a score of 100 and a reward of 50 give 150, which is shown and added to the
        // coins.
        int t = levelScores[GameMenuManager.levelNum - 1] + levelRewards[GameMenuManager.levelNum - 1];
        total.text = t.ToString();
        levelnum.text = GameMenuManager.levelNum.ToString();
       

        // A missing key reads as 0, so the first completion starts the coin total from zero.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + t);

        // This only ever raises the stored value, so replaying an earlier level never lowers
        // unlock progress.
        if (PlayerPrefs.GetInt("unlockstatus") < GameMenuManager.levelNum)
        {
            PlayerPrefs.SetInt("unlockstatus", GameMenuManager.levelNum);
        }

        // The counter grows on each enable; on even counts (2nd, 4th, …) the remove-ads panel
        // shows unless AdsUnlock is 1, otherwise the other ad object shows.
        PlayerPrefs.SetInt("CompletePanalAppearance", PlayerPrefs.GetInt("CompletePanalAppearance") + 1);
        if (PlayerPrefs.GetInt("CompletePanalAppearance") % 2 == 0 && PlayerPrefs.GetInt("AdsUnlock") != 1)
        {
            removeAdsPanal.SetActive(true);
        }
        else
        {
            completePanalAds.SetActive(true);
        }
        
              

        if (PlayerPrefs.GetInt("rateusDone") == 1)
        { 
            rateusButton.SetActive(false);
        }

        // These freeze gameplay behind the panel; GamePlayManager.Start restores both values when
        // the next scene loads.
        AudioListener.volume = 0;
        Time.timeScale = 0;
        AdCalling.showAd(AdsMainManagerController.AdType.GP);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void rate() 
    {
        PlayerPrefs.SetInt("rateusDone", 1);
        AGameUtils.rateUsLink();
    }

 

}
