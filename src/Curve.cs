using UnityEngine;

public class Curve : MonoBehaviour
{
    public float time = 1.6f;
    public Vector3 to;
    private float mOffsetX;
    private float mOffsetY;
    float mElapsed = 0;
    bool isMoving = false;

    private System.Action<Object> callback;

    public void AddCallback(System.Action<Object> func)
    {
        this.callback += func;
    }

    // Use this for initialization
    void Start()
    {
        mOffsetX = Random.Range(-0.2f, 0.2f);
        mOffsetY = Random.Range(-0.2f, 0.2f);

        isMoving = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (isMoving)
        {
            mElapsed += Time.deltaTime;

            // The arc centre is recomputed every frame from the current position and the target
            // midpoint, nudged by mOffsetX and mOffsetY within ±0.2.
            Vector3 va = (this.gameObject.transform.position + to) * 0.5f;
            va = va - new Vector3(mOffsetX, mOffsetY, 0);
            Vector3 va1 = this.gameObject.transform.position - va;

            Vector3 va2 = to - va;
            // Slerp clamps t at 1, so after time seconds the position lands on to and the callback
            // fires once.
            this.transform.position = Vector3.Slerp(va1, va2, mElapsed / time);
            this.transform.position = this.transform.position + va;

            if (this.transform.position == to)
            {
                isMoving = false;
                if (this.callback != null)
                {
                    this.callback(this.gameObject);
                }
            }
        }

    }
}
