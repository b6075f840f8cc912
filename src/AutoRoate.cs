using UnityEngine;

public class AutoRoate : MonoBehaviour
{

    public float speedX;
    public float speedY;
    public float speedZ;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Speeds are degrees per frame, not per second, so the spin rate follows the frame rate.
        Vector3 localeulerAngles = this.transform.localEulerAngles;
        this.transform.localEulerAngles = new Vector3(localeulerAngles.x + speedX, localeulerAngles.y + speedY, localeulerAngles.z + speedZ);
    }
}
