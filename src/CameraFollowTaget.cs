/*
 * In each LateUpdate, which runs after targets have moved, slides the camera along x to the
 * target's x plus offset. It keeps its own y and z and turns toward a point built from the target
 * and offset.
 */
using UnityEngine;

public class CameraFollowTaget : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public bool followtarget = false;

    void LateUpdate()
    {
        if (!target)
            return;

        Vector3 targetPos = new Vector3(target.position.x + offset.x, target.position.y + offset.y, target.position.z + offset.z);
        Vector3 lookPos = new Vector3(target.position.x + offset.x, this.transform.position.y + offset.y, target.position.z + offset.z);
        this.transform.position = new Vector3(lookPos.x, this.transform.position.y, this.transform.position.z);

        if (!followtarget)
        {
            this.transform.LookAt(lookPos);
        }
        else
        {
            this.transform.LookAt(targetPos);
        }
	 
    } 
}
