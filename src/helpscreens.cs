/*
 * Steps through four help panels: each handler hides its own panel and shows the next, and the
 * last one closes the help display.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class helpscreens : MonoBehaviour
{
    public GameObject Help1;
    public GameObject Help2;
    public GameObject Help3;
    public GameObject Help4;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void help1ok()
    {

        Help1.SetActive(false);
        Help2.SetActive(true);

    }

    public void help2ok()
    {

        Help2.SetActive(false);
        Help3.SetActive(true);

    }

    public void help3ok()
    {
        Help3.SetActive(false);
        Help4.SetActive(true);
    }
    public void help4ok()
    {
        Help4.SetActive(false);
        // Saves 1 under the "help" key in PlayerPrefs, then hides the help object held by the
        // GamePlay instance.
        PlayerPrefs.SetInt("help", 1);
        GamePlay.Instance.help.SetActive(false);
    }

}
