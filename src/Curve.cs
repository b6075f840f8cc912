using UnityEngine;

public class Curve : MonoBehaviour
{
    public float time = 1.6f;
    public Vector3 to;
    private float mF1;
    private float mF2;
    float mFloat = 0;
    bool isYes = false;

    private System.Action<Object> callback;

    public void AddCallback(System.Action<Object> func)
    {
        this.callback += func;
    }

    // Use this for initialization
    void Start()
    {
        mF1 = Random.Range(-0.2f, 0.2f);
        mF2 = Random.Range(-0.2f, 0.2f);

        isYes = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (isYes)
        {
            mFloat += Time.deltaTime;

            // The arc centre is recomputed every frame from the current position and the target
            // midpoint, nudged by mF1 and mF2 within ±0.2.
            Vector3 va = (this.gameObject.transform.position + to) * 0.5f;
            va = va - new Vector3(mF1, mF2, 0);
            Vector3 va1 = this.gameObject.transform.position - va;

            Vector3 va2 = to - va;
            // Slerp clamps t at 1, so after time seconds the position lands on to and the callback
            // fires once.
            this.transform.position = Vector3.Slerp(va1, va2, mFloat / time);
            this.transform.position = this.transform.position + va;

            if (this.transform.position == to)
            {
                isYes = false;
                if (this.callback != null)
                {
                    this.callback(this.gameObject);
                }
            }
        }

    }
}
