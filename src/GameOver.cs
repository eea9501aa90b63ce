/*
 * Shows the result screen after a level ends. GamePlay sets one static flag and then loads this
 * scene. Start shows an interstitial and hides Next from level 8 on. For each flag that is set, it
 * opens the matching dialog and clears the flag, so the next visit starts clean. LevelComplete is
 * the only outcome that changes saved progress: it may unlock a level, adds the earning and saves.
 * The buttons restore the time scale and load other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public GameObject LevelcompleteDialouge;
    public GameObject TimeupDialouge;
    public GameObject missedpassengerDialouge;
    public GameObject waitforopenDialouge;
    public GameObject wrongwayDialouge;
    public GameObject waitatendDialouge;
    /// <summary>
    /// These statics outlive the scene load, which is how GamePlay passes the outcome here without
    /// a shared object.
    /// </summary>
    public static bool leveldone;
    public static bool timeup;
    public static bool missedpassenger;
    public static bool waitforopen;
    public static bool wrongway;
    public static bool waitatend;
    public int earning;
    public Text EarningText;
    public GameObject nextButton;
    public GameObject Loading;
    // Use this for initialization
    void Start()
    {
        ConsoliAds.Instance.ShowInterstitial(AD.INTERSTITIAL);
        // For example, CurrentLevel 8 or 9 hides Next, so NextLevel cannot push the index past
        // level 8.
        if (LevelSelection.instance.CurrentLevel >= 8)
        {
            nextButton.SetActive(false);
        }
        if (leveldone == true)
        {
            LevelComplete();
            leveldone = false;
        }
        if (timeup == true)
        {
            timeups();
            timeup = false;
        }
        if (missedpassenger == true)
        {
            missedpassengerfun();
            missedpassenger = false;
        }
        if (waitforopen == true)
        {
            waitforpath();
            waitforopen = false;
        }
        if (wrongway == true)
        {
            wrongwayfun();
            wrongway = false;
        }
        if (waitatend == true)
        {
            waitatendfun();
            waitatend = false;
        }
    }
    public void mainmenu()
    {
        // Pausing in GamePlay sets the time scale to 0, so each scene change from here sets it
        // back to 1 first.
        Time.timeScale = 1;
        Loading.SetActive(true);
        ConsoliAds.Instance.ShowInterstitial(AD.INTERSTITIAL);
        SceneManager.LoadScene("MainMenu");
    }
    public void Restart()
    {
        Time.timeScale = 1;
        Loading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }
    public void LevelComplete()
    {
        
           // With no braces, only the increment depends on this test: if CurrentLevel is 3 and
           // levelsUnlocked is 3, it becomes 4, and replaying level 2 unlocks nothing. The earning
           // and the save always run.
           if (LevelSelection.instance.CurrentLevel >= SingltonClass.Instance.data.levelsUnlocked)
           
               SingltonClass.Instance.data.levelsUnlocked++;
           
           SingltonClass.Instance.data.balance += earning;
           SaveLoadManager.SaveData(SingltonClass.Instance.data);
           SaveLoadManager.LoadData();
       
        LevelcompleteDialouge.SetActive(true);
        EarningText.text = earning.ToString();
    }
    public void NextLevel()
    {
        Loading.SetActive(true);
        ConsoliAds.Instance.ShowInterstitial(AD.INTERSTITIAL);
        // GamePlay's Start reads this number to choose the level data, so it must change before
        // the scene loads.
        LevelSelection.instance.CurrentLevel ++;
        SceneManager.LoadScene("GamePlay");
    }
    public void timeups()
    {
        TimeupDialouge.SetActive(true);
    }
    public void missedpassengerfun()
    {
        missedpassengerDialouge.SetActive(true);
    } 
    public void waitforpath()
    {
        waitforopenDialouge.SetActive(true);
    }
    public void wrongwayfun()
    {
        wrongwayDialouge.SetActive(true);
    }
    public void waitatendfun()
    {
        waitatendDialouge.SetActive(true);
    }
}
