using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour
{
    public Transform target;
    public bool heightFixImm;
    public bool rotationFixImm;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 1.0f;
    public float rotationDamping = 1.0f;

    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        if (rotationFixImm)
        {
            currentRotationAngle = wantedRotationAngle;
        }
        else
        {
            // Damping times deltaTime is the fraction of the remaining gap closed each frame,
            // about 1/60 at damping 1 and 60 fps. Once the product reaches 1 the value snaps.
            // LerpAngle takes the short way across 0/360.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        }

        // Damp the height
        if (heightFixImm)
        {
            currentHeight = wantedHeight;
        }
        else
        {
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        }

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Places the camera distance units behind the target along the damped yaw, before the
        // height is overwritten.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
