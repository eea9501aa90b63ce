/*
 * Moves each animal's count and parent as it reaches trigger points: at the board point it bumps
 * the shared AnimalLoaded preference, asks the AnimalController to release the next animal, and
 * rides along in a train cage chosen by its name; at the end point the count drops again.
 */
using UnityEngine;

public class AnimalAnimationController : MonoBehaviour {
    public GameObject[] trainCages;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().name == "BoardPoint")
        {
            PlayerPrefs.SetInt("AnimalLoaded", PlayerPrefs.GetInt("AnimalLoaded") + 1);
            // This must run before the reparenting below, while transform.parent is still the
            // AnimalController holder.
            transform.parent.GetComponent<AnimalController>().BoardAnimals();
            if (gameObject.name == "RHINOCEROS" || gameObject.name == "LION" || gameObject.name == "FOX")
            {
                gameObject.transform.parent = trainCages[0].transform;
            }

            if (gameObject.name == "HIPPOPOTAMUS" || gameObject.name == "ZEBRA" || gameObject.name == "GOAT")
            {
                gameObject.transform.parent = trainCages[1].transform;
            }

            if (gameObject.name == "ELEPHANT" || gameObject.name == "BEAR" || gameObject.name == "STANDARD_WOLF")
            {
                gameObject.transform.parent = trainCages[2].transform;
            }
                        
        }

        if (other.GetComponent<Collider>().name == "endPoint")
        {
            PlayerPrefs.SetInt("AnimalLoaded", PlayerPrefs.GetInt("AnimalLoaded") - 1);
        }
    }
}
