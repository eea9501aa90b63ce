using UnityEngine;

/// <summary>
/// Camera that turns toward whatever object is tagged "AnimalCollider".
/// </summary>
public class FollowTarget : MonoBehaviour {
	
	// The target we are following
	public Transform target;
    public Transform[] Targets;
    public GameObject tempObj;
    [HideInInspector]
    public int next=0;
	// The distance in the x-z plane to the target
	public float distance = 6.0f;
	// the height we want the camera to be above the target
	public float height = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;


    // Use this for initialization
    void Start()
    {
                     
    }
	
	// Update is called once per frame
	void LateUpdate () {
        // The target is looked up again every frame, so a newly tagged object is picked up without
        // reassigning it. With no such object, the frame is skipped.
        tempObj = GameObject.FindGameObjectWithTag("AnimalCollider");
        target = tempObj ? tempObj.transform : null;
        
		// Early out if we don't have a target
		if (!target)
			return;

        float wantedRotationAngle = target.eulerAngles.y;
        float currentRotationAngle = transform.eulerAngles.y;
        // Eases toward the target's yaw. With rotationDamping 3 at 60 fps, it closes 5% of the gap
        // each frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        transform.Rotate(new Vector3(0, currentRotationAngle, 0));
              
        // LookAt sets the whole rotation, so it decides the final facing for the frame.
        transform.LookAt(target);
	}

    GameObject Nexttarget(int n)
    {
        Targets[n].gameObject.SetActive(true);
        return Targets[n].gameObject;
    }

}
