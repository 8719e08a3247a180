using UnityEngine;

public class SmoothFollow1 : MonoBehaviour {

    public Transform target;
    // The distance in the x-z plane to the target
    public float distance = 15.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;
    public float heightDamping = 3.0f;
    public float rotationDamping = 3.0f;
    public bool cameraSwitch;
    GameObject vehicle;
    public Transform[] cameraSwitchView;
    int viewIndex;
    // Use this for initialization
    void Start () {
	
	}
	
    /// <summary>
    /// The switch is applied on the next Update.
    /// </summary>
    public void CamBtn()
    {
        cameraSwitch = true;
    }
	// Update is called once per frame
	void Update () {
        // Early out if we don't have a target
        if (!target)
            return;
        // Cycles target through cameraSwitchView, wrapping after the last to index 0.
        if(cameraSwitch)
        {
            cameraSwitch = false;
            viewIndex++;
            if(viewIndex> cameraSwitchView.Length-1)
            {
                viewIndex = 0;
                target =cameraSwitchView[viewIndex];
            }
            else
            {
                target = cameraSwitchView[viewIndex];
            }
        }
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // Only yaw and height are damped. x and z follow the target exactly each frame.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        Vector3 pos = target.position;
        // Places the camera distance units behind the damped heading. With a distance of 15 and a
        // yaw of 0, it sits 15 back on z.
        pos -= currentRotation * Vector3.forward * distance;
        pos.y = currentHeight;
        transform.position = pos;
        // Always look at the target
        transform.LookAt(target);
    }
}
