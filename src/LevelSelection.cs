/*
 * Level menu. Start publishes instance and enables the first levelsUnlocked buttons, capped at the
 * button count. For example, 3 enables levels[0] to levels[2]. PlayLevel stores the chosen number,
 * which GamePlay and GameOver read later, and loads GamePlay only when that level is unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
    public static LevelSelection instance;
    
    public int CurrentLevel;
    public int UnlockLevel;
    public Button[] levels;
    public GameObject Loading;
	// Use this for initialization
	void Start () {
        instance = this;
        for (int i = 0; i < SingltonClass.Instance.data.levelsUnlocked && i < levels.Length; i++)
        {
            levels[i].interactable = true;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void PlayLevel(int LevelNo)
    {
        Loading.SetActive(true);
        CurrentLevel = LevelNo;
        if(LevelNo <= SingltonClass.Instance.data.levelsUnlocked)
        SceneManager.LoadScene("GamePlay");
    }

    public void Back()
    {
        ConsoliAds.Instance.ShowInterstitial(AD.INTERSTITIAL);
        SceneManager.LoadScene("VehicleSelection");
    }
}
