/*
 * Sets up a level scene. Start shows the first barrier and route arrow, places the stop marker and
 * the train's parent at their first positions, and hides the first three help objects after five
 * seconds. LevelComplete flags the GameOver scene with a finished level and loads it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public Transform stop;
    public Transform[] stopPositions;
    public GameObject Train;
    public Transform[] trainDroppingPoints;
    public GameObject[] wayArrows;
    public GameObject[] Controls;
    public GameObject[] helps;
    public GameObject[] barriers;

    void Start()
    {
        barriers[0].SetActive(true);

        wayArrows[0].SetActive(true);
        stop.position = stopPositions[0].position;
        stop.rotation = stopPositions[0].rotation;
        // Moving the parent carries the whole train rig with it.
        Train.transform.parent.position = trainDroppingPoints[0].position;
        Train.transform.parent.rotation = trainDroppingPoints[0].rotation;
        StartCoroutine("DeactiveHelp");
    }

    public void LevelComplete()
    {
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        GameOver.leveldone = true;
        SceneManager.LoadScene("GameOver");
    }

    IEnumerator DeactiveHelp()
    {
        yield return new WaitForSeconds(5);
        for (int i = 0; i < 3; i++)
        {
            helps[i].SetActive(false);
        }
    }

}
