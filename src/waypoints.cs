using UnityEngine;
using System.Collections;

/// <summary>
/// Moves an engine along its waypoints at speed units a second, on to the next one on arrival, and
/// stops at the last. directionX, the steering that HudCamera sets, moves it sideways along x each
/// frame.
/// </summary>
public class waypoints : MonoBehaviour
{
    public Transform[] points;
    public float speed;
    public float directionX;
    public GameObject redSignal, greenSignal;
    private int next;

    void Update()
    {
        if (next < points.Length)
        {
            transform.position = Vector3.MoveTowards(transform.position, points[next].position, speed * Time.deltaTime);
            if ((points[next].position - transform.position).magnitude < 0.01f)
                next++;
        }
        transform.position = transform.position + new Vector3(directionX, 0, 0);
    }

    // The departure signal, started when the animals are loaded: red goes off and green on.
    IEnumerator Signals()
    {
        yield return new WaitForSeconds(2f);
        redSignal.SetActive(false);
        greenSignal.SetActive(true);
    }
}
