/*
 * Hides any object tagged "pass" that this car touches, whether the contact comes through a
 * trigger or a solid collision.
 */
using UnityEngine;

public class CarTriggerEnter : MonoBehaviour
{
    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "pass")
        {
            other.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Mirrors the trigger handler so that solid, non-trigger colliders tagged "pass" are hidden as
    /// well.
    /// </summary>
    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "pass")
        {
            other.gameObject.SetActive(false);
        }
    }
}
