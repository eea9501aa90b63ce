/*
 * Runs one level. Start publishes Instance, retextures two train materials for the selected car
 * and, on Android or iOS only, activates the current level's objects. It also copies that level's
 * time and passengers and moves the stop and the train to that level's points. Update counts the
 * timer down. Each outcome method sets its GameOver flag and loads the GameOver scene.
 * TrainTrigger reaches these objects through Instance and calls the outcome methods by name with
 * Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts must not use it before this scene's Start has run.
    /// </summary>
    public static GamePlay Instance;

    public GameObject controls;
    public GameObject PauseDialouge, LevelcompleteDialouge, LevelfailedDialouge;
    public bool leveldone;
    public bool levelfail;
    public Levels[] level;
    public Transform stop;
    public Transform[] stopPositions;
    public GameObject Train;
    public Transform[] trainDroppingPoints;
    public float Leveltime;
    public Text TimeText;

    public int CurrentLevelPlaying;
    public GameObject TrainDoor, TrainDoorclosebutton;
    /// <summary>
    /// Filled in Start from the current level; TrainTrigger pairs entry i with passengerPos[i].
    /// </summary>
    public List<GameObject> Passenger = new List<GameObject>();

    public Transform[] passengerPos;
    public GameObject help;

    public Material[] trainmaterial;
    public Texture[] traintexture;
    public int debuglevel;
    // Use this for initialization
    void Start () {

        Instance = this;

        // selectedCar 0 leaves the materials unchanged; 1, 2 and 3 use the texture pairs at
        // indices 0 and 1, 2 and 3, and 4 and 5.
        if(SingltonClass.Instance.data.selectedCar == 1)
        {
            trainmaterial[0].mainTexture = traintexture[0];
            trainmaterial[1].mainTexture = traintexture[1];
        }

        if (SingltonClass.Instance.data.selectedCar == 2)
        {
            trainmaterial[0].mainTexture = traintexture[2];
            trainmaterial[1].mainTexture = traintexture[3];
        }
        if (SingltonClass.Instance.data.selectedCar == 3)
        {
            trainmaterial[0].mainTexture = traintexture[4];
            trainmaterial[1].mainTexture = traintexture[5];
        }



        // On other platforms no level data is activated, and Leveltime keeps its value from the
        // Inspector.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Levels are numbered from 1, so CurrentLevel 1 uses level[0], stopPositions[0] and
            // trainDroppingPoints[0].
            level[LevelSelection.instance.CurrentLevel - 1].Levelsdata.SetActive(true);
            Leveltime = level[LevelSelection.instance.CurrentLevel - 1].Time;

            for (int i = 0; i < level[LevelSelection.instance.CurrentLevel - 1].Passengers.Length; i++)
            {
                Passenger.Add(level[LevelSelection.instance.CurrentLevel - 1].Passengers[i]);
            }
            stop.position = stopPositions[LevelSelection.instance.CurrentLevel - 1].position;
            stop.rotation = stopPositions[LevelSelection.instance.CurrentLevel - 1].rotation;
            // The train's parent is moved rather than the train, so the train keeps its local
            // offset.
            Train.transform.parent.position = trainDroppingPoints[LevelSelection.instance.CurrentLevel -1].position;
            Train.transform.parent.rotation = trainDroppingPoints[LevelSelection.instance.CurrentLevel -1].rotation;

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled, so the countdown stops while paused. The display truncates, so
        // 12.7 shows as 12.
        Leveltime -= Time.deltaTime;
        TimeText.text = ((int)Leveltime).ToString();
        if (Leveltime <= 0)
        {
            GameOver.timeup = true;
            SceneManager.LoadScene("GameOver");
        }
    }

    public void PauseButtonClick()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
        // This freezes the timer and physics until Resume, Restart or mainmenu sets the scale back
        // to 1.
        Time.timeScale = 0;
        PauseDialouge.SetActive(true);
    }
    public void mainmenu()
    {
        ConsoliAds.Instance.ShowInterstitial(AD.INTERSTITIAL);
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }
    public void Resume()
    {
        Time.timeScale = 1;
        PauseDialouge.SetActive(false);
    }
    public void Restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("GamePlay");
    }
    public void LevelComplete()
    {
        // Rewards and saving happen in GameOver's Start, not here.
        GameOver.leveldone = true;
        SceneManager.LoadScene("GameOver");
    }
    public void timeups()
    {
        GameOver.timeup = true;
        SceneManager.LoadScene("GameOver");
    }
    public void missedpassengerfun()
    {
        GameOver.missedpassenger = true;
        SceneManager.LoadScene("GameOver");
    }
    public void waitforpath()
    {
        GameOver.waitforopen = true;
        SceneManager.LoadScene("GameOver");
    }
    public void wrongwayfun()
    {
        GameOver.wrongway = true;
        SceneManager.LoadScene("GameOver");
    }
    public void waitatendfun()
    {
        GameOver.waitatend = true;
        SceneManager.LoadScene("GameOver");

    }
}

/// <summary>
/// One playable level: the objects that GamePlay activates, its time and its passengers.
/// </summary>
[System.Serializable]
public class Levels
{
    public GameObject Levelsdata;
    public float Time;
    public GameObject[] Passengers;
}
