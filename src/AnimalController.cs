/*
 * Drives the loading and unloading of animals for a level, one at a time. BoardAnimals is called
 * once from Start and again by each AnimalAnimationController as an animal reaches the board
 * point; it activates the next animal until count matches the chosen level, then closes the doors,
 * starts the engine's Signals coroutine and hands over the driving controls. UnLoadAnimals works
 * back through the boarded animals in reverse order and ends the level when count returns to zero.
 * Both use the AnimalLoaded preference, which Start resets to zero, as the index of the animal to
 * act on.
 */
using UnityEngine;


public class AnimalController : MonoBehaviour {
    public GameObject[] controls;
    public GameObject[] Animals;
    public GameObject[] targets;
    public GameObject[] cageDoors;
    public GameObject[] Arrows;  
	public GameObject cameraControl;
    public GameObject[] cameraTarget;
    public GameObject[] endTarget;
    public GameObject engine;
    public GameObject JoyStick;
    public GameObject TrainCollider;

    /// <summary>
    /// Number of animals released so far; it is compared to the selected level to decide when
    /// loading is finished.
    /// </summary>
    private int count;
    /// <summary>
    /// Index into endTarget, advanced once for each unloaded animal.
    /// </summary>
    private int endCount = 0;
	void Start () {
        cameraControl.GetComponent<Camera>().farClipPlane = 150;
        // Resetting here makes the BoardAnimals call just below release Animals[0].
        PlayerPrefs.SetInt("AnimalLoaded", 0);
        BoardAnimals();
    }

    public void BoardAnimals()
    {
        // Loading ends once count equals the chosen level. The doors close, the engine starts
        // Signals, and the driving controls replace the joystick.
        if (LevelSelection.instance.CurrentLevel == count)
        {
            for (int i = 0; i < 3; i++)
            {
                cageDoors[i].transform.GetComponent<Animation>().Play("CageDoorClose");
            }

            for (int i = 3; i < 6; i++)
            {
                cageDoors[i].transform.GetComponent<Animation>().Play("DoorClose");
            }

            engine.GetComponent<waypoints>().StartCoroutine("Signals");


            for (int i = 0; i < 5; i++)
            {
                controls[i].SetActive(true);
            }
            JoyStick.SetActive(false);
            GameObject.Find("HudCamera").GetComponent<HudCamera>().camera();
            engine.transform.GetChild(2).gameObject.SetActive(true);
            TrainCollider.SetActive(false);
        }
        else
        {
            // AnimalLoaded equals the number already boarded, so it indexes the next animal; its
            // AnimalAnimationController and physics are switched on so it can walk to the board
            // point.
            Animals[PlayerPrefs.GetInt("AnimalLoaded")].GetComponent<AnimalAnimationController>().enabled = true;
            Animals[PlayerPrefs.GetInt("AnimalLoaded")].GetComponent<Rigidbody>().isKinematic = false;
            Animals[PlayerPrefs.GetInt("AnimalLoaded")].GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
            Arrows[PlayerPrefs.GetInt("AnimalLoaded")].SetActive(true);
            cameraTarget[PlayerPrefs.GetInt("AnimalLoaded")].SetActive(true);
            targets[PlayerPrefs.GetInt("AnimalLoaded")].SetActive(true);

            count = count + 1;

            // On level 10, count jumps from 9 to 10 in a single call, so loading ends after nine
            // animals: the tenth BoardAnimals call finds count equal to the level.
            if (count == 9)
            {
                if (LevelSelection.instance.CurrentLevel == 10)
                {
                    count = count + 1;
                }
            }
        }
    }

    public void UnLoadAnimals()
    {
        // A count of zero means every animal has been unloaded, and GameOver is flagged with the
        // level done before the scene changes. The last animal aboard is at AnimalLoaded - 1.
        if (count == 0)
        {
            PlayerPrefs.SetString("GameOver", "LevelComplete");
            GameOver.leveldone = true;
            Application.LoadLevel("GameOver");
        }
        else
        {
            print(count);
            Animals[PlayerPrefs.GetInt("AnimalLoaded") - 1].GetComponent<AnimalAnimationController>().enabled = true;
            Animals[PlayerPrefs.GetInt("AnimalLoaded") - 1].transform.parent = GameObject.Find("Animals").transform;
            Animals[PlayerPrefs.GetInt("AnimalLoaded") - 1].GetComponent<Rigidbody>().isKinematic = false;
            Animals[PlayerPrefs.GetInt("AnimalLoaded") - 1].GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
            Animals[PlayerPrefs.GetInt("AnimalLoaded") - 1].GetComponent<BoxCollider>().enabled = true;
            cameraTarget[PlayerPrefs.GetInt("AnimalLoaded") - 1].SetActive(true);
            Arrows[PlayerPrefs.GetInt("AnimalLoaded") - 1].SetActive(true);
            endTarget[endCount].SetActive(true);

            for (int i = 0; i < 3; i++)
            {
                cageDoors[i].transform.GetComponent<Animation>().Play("CageDoor");
            }

            for (int i = 3; i < 6; i++)
            {
                cageDoors[i].transform.GetComponent<Animation>().Play("DoorOpen");
            }
            count = count - 1;

            // This mirrors the skip in BoardAnimals: on level 10, count goes from 10 to 9 and then
            // straight to 8 on the first unload.
            if (count == 9)
            {
                count = count - 1;
            }
            endCount++;


        }

    }

    public void ControlsActivation(){
        for (int i = 0; i < 5; i++)
        {
            controls[i].SetActive(false);
        }
        JoyStick.SetActive(true);
    }
}
