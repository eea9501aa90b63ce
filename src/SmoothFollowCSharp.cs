using UnityEngine;

/// <summary>
/// The following camera. Each frame it stands distance behind the target, along the target's
/// facing, and height above it, and looks at it.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour
{
    public static SmoothFollowCSharp instance;
    public Transform target;
    public float distance = 10f;
    public float height = 5f;

    void Awake()
    {
        instance = this;
    }

    void LateUpdate()
    {
        if (!target)
            return;
        transform.position = target.position - target.forward * distance + Vector3.up * height;
        transform.LookAt(target);
    }
}
