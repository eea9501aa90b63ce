/*
 * Handles the train's triggers and collisions. The door flag records whether the door was opened.
 * At a drop point with the door closed, it shows the open-door control and pulls the camera back.
 * Opening sets the flag, starts the passengers walking and shows the close button 3 seconds later.
 * Staying at the drop point with the flag set places the passengers and schedules LevelComplete.
 * Leaving a pick point with the flag set hides that point. Hitting tagged obstacles schedules a
 * failure 1 second later.
 */
using UnityEngine;

public class TrainTrigger : MonoBehaviour {

    public bool door;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "droppoint")
        {
            // OnTriggerStay runs on every physics step, so this branch keeps activating the door
            // control while the train stays in the drop point.
            if (door == false)
            {
                GamePlay.Instance.TrainDoor.SetActive(true);
                SmoothFollowCSharp.instance.height = 6;
                SmoothFollowCSharp.instance.distance = 20;
            }
            if (door == true)
            {
                // Clearing the flag first makes this block run once per opening; otherwise
                // passengers would be repositioned and LevelComplete scheduled on every step.
                door = false;
                for (int i = 0; i <= GamePlay.Instance.Passenger.Count - 1; i++)
                {
                    GamePlay.Instance.Passenger[i].SetActive(true);
                    // passengerPos must have at least as many entries as Passenger.
                    GamePlay.Instance.Passenger[i].transform.position = GamePlay.Instance.passengerPos[i].position;
                    GamePlay.Instance.Passenger[i].transform.rotation = GamePlay.Instance.passengerPos[i].rotation;
                    GamePlay.Instance.Passenger[i].GetComponent<Animator>().SetBool("walk", true);

                }
                // LevelComplete runs once, 3 seconds later, after the passengers start walking.
                GamePlay.Instance.Invoke("LevelComplete", 3f);
            }
        }
    }

    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "stopSign")
        {
            // Invoke finds the method by its name string, so renaming a GamePlay outcome method
            // breaks these calls without a compile error.
            GamePlay.Instance.Invoke("waitforpath", 1f);
        }
        if (other.gameObject.tag == "endwait")
        {
            GamePlay.Instance.Invoke("waitatendfun", 1f);
        }
        if (other.gameObject.tag == "wrongpath")
        {
            GamePlay.Instance.Invoke("wrongwayfun", 1f);
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (door == true)
        {
            if (other.gameObject.tag == "pickpoint")
            {
                HudCamera.instance.camera();
                other.gameObject.SetActive(false);
                door = false;
            }
        }
    }

    public void Trainddooropen()
    {
        door = true;
        GamePlay.Instance.TrainDoor.SetActive(false);
        Invoke("doorclosebuttonactive", 3f);
        if (door == true)
        {
            for (int i = 0; i <= GamePlay.Instance.Passenger.Count - 1; i++)
            {
                GamePlay.Instance.Passenger[i].GetComponent<Animator>().SetBool("walk", true);
            }
        }

    }
    public void doorclosebuttonactive()
    {
        GamePlay.Instance.TrainDoorclosebutton.SetActive(true);
    }
    public void doorclosebuttonpress()
    {
        GamePlay.Instance.TrainDoorclosebutton.SetActive(false);
        GamePlay.Instance.controls.SetActive(true);
        // GetInt returns 0 for a missing key, so help shows until something stores a nonzero
        // value.
        if (PlayerPrefs.GetInt("help") == 0)
        {
            GamePlay.Instance.help.SetActive(true);

        }
    }
}
