/*
 * Throws a UI element along a parabola in local space, then fades its Text and Image alpha and
 * hands it to callbacks. Start captures the original colours and base speed. Update runs the move
 * phase for time seconds and then reuses current as the fade clock. Init resets both phases and
 * restores the colours, so the object can be thrown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurveMove : MonoBehaviour {

    public Vector3 inSpeed = new Vector3(3, 12, 0);
    public float time = 1.4f;
    public float Acceleration = -30;
    public bool needRandom = true;

    public bool needVanish = true;
    public float vanishTime = 0.3f;
    public bool needCloseOutLine = false;

    public float xspeedmin = -2.5f;
    public float xspeedmax = 1.5f;
    public float yspeedmin = -0.5f;
    public float yspeedmax = 0.5f;

    private float current = 0;
    private bool move = true;

    private Text text;
    private Image img;
    private Outline outl;
    private Color txtcolor;
    private Color imgcolor;

    private Vector3 speed;

    private System.Action<Object> callback;
    private System.Action<Object> callonce;

    // Use this for initialization
    void Start()
    {
        current = 0;

        this.text = this.gameObject.GetComponent<Text>();
        if (text != null)
        {
            this.txtcolor = text.color;
        }

        this.img = this.gameObject.GetComponent<Image>();
        if (img != null)
        {
            this.imgcolor = img.color;
        }

        this.outl = this.gameObject.GetComponent<Outline>();

        // Keeps the unrandomised speed so that Init re-randomises from this base instead of
        // stacking offsets.
        speed = inSpeed;

        if (needRandom)
        {
            // With the defaults, x lands between 0.5 and 4.5 and y between 11.5 and 12.5.
            inSpeed = new Vector3(inSpeed.x + Random.Range(xspeedmin, xspeedmax), inSpeed.y + Random.Range(yspeedmin, yspeedmax), inSpeed.z);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            current = current + Time.deltaTime;

            // The step is the throw's displacement from current - deltaTime to current, so the path
            // is the same at any frame rate. Example: from 0.5 to 0.52 with the defaults, the y step
            // is 12*0.02 + (-30)*(0.52*0.52 - 0.5*0.5)/2 = -0.066.
            float tempx = this.gameObject.transform.localPosition.x + inSpeed.x * Time.deltaTime;
            float tempy = this.gameObject.transform.localPosition.y + inSpeed.y * Time.deltaTime + Acceleration * (Mathf.Pow(current, 2) - Mathf.Pow(current - Time.deltaTime, 2)) / 2;
            float tempz = this.gameObject.transform.localPosition.z + inSpeed.z * Time.deltaTime;


            this.gameObject.transform.localPosition = new Vector3(tempx, tempy, tempz);
            // Resetting current here lets the fade phase below start its own count from zero in
            // this same frame.
            if (current >= time)
            {
                move = false;
                current = 0;
            }
        }

        if (!move)
        {
            current = current + Time.deltaTime;
            // The vanishTime != 0 check keeps 1 / vanishTime from dividing by zero; with
            // vanishTime 0.3 and current 0.15 the alpha is 0.5.
            if (current <= vanishTime && vanishTime != 0 && needVanish)
            {
                if (this.text != null)
                {
                    this.text.color = new Color(this.txtcolor.r, this.txtcolor.g, this.txtcolor.b, 1 - 1 / vanishTime * current);
                }
                if (this.img != null)
                {
                    this.img.color = new Color(this.imgcolor.r, this.imgcolor.g, this.imgcolor.b, 1 - 1 / vanishTime * current);
                }
                if (this.outl != null && needCloseOutLine)
                {
                    this.outl.enabled = false;
                }
            }
            // Handlers run only after the fade window has passed, and callonce runs only when a
            // callback is also set; this check repeats every frame while move is false, until Init
            // sets move again.
            if (current > vanishTime && this.callback != null)
            {
                if (callonce != null)
                {
                    callonce(this.gameObject);
                }

                this.callback(this.gameObject);

            }


        }
    }

    public void SetVanish(bool flag)
    {
        needVanish = flag;
    }

    public void AddCallback(System.Action<Object> func)
    {
        this.callback += func;
    }

    /// <summary>
    /// Unlike AddCallback, this replaces any earlier function instead of combining with it.
    /// </summary>
    public void SetCallOnce(System.Action<Object> func)
    {
        this.callonce = func;
    }

    /// <summary>
    /// Restores the colours captured in Start and re-enables the Outline whatever needCloseOutLine
    /// says.
    /// </summary>
    public void Init()
    {
        current = 0;
        move = true;
        if (this.text != null)
        {
            text.color = this.txtcolor;
        }
        if (this.img != null)
        {
            this.img.color = this.imgcolor;
        }
        if (this.outl != null)
        {
            this.outl.enabled = true;
        }

        if (needRandom)
        {
            inSpeed = new Vector3(speed.x + Random.Range(xspeedmin, xspeedmax), speed.y + Random.Range(yspeedmin, yspeedmax), speed.z);
        }
    }
}
