/*
 * Implements an on-screen virtual joystick driven by touches on the left half of the screen. Awake
 * finds the UI camera and the child base ("Stick") and knob ("Stick_Button"), and every Update
 * feeds the first left-half touch to DoOnPress or resets through SetOutput. The first touch frame
 * anchors the base under the finger; later frames move the knob relative to it, dragging the base
 * along once the finger goes beyond maxbianjie. The result is published in the public x and y
 * fields, in the range -1 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StickController : MonoBehaviour {
	
	Camera uicamera;
    RectTransform area;
    Image areaImage;

    RectTransform stick;
    Image stickImage;

    bool pressed;
    public float x;
    public float y;

    public int maxbianjie = 30;

	void Awake () {
        uicamera = GameObject.Find("UICamera").GetComponent<Camera>();
        area = transform.FindChild("Stick") as RectTransform;
        stick = area.transform.FindChild("Stick_Button") as RectTransform;

        areaImage = area.GetComponent<Image>();
        stickImage = stick.GetComponent<Image>();
	}

	void Start () {
      
	}

    void Update()
    {
        UpdateStickPos();
    }


    void SetOutput(float hrz, float vtc, bool click)
    {
        x = hrz;
        y = vtc;
        pressed = click;

        if (click)
        {
            areaImage.color = new Color(255, 255, 255, 1);
            stickImage.color = new Color(255, 255, 255, 1);
        }
        else
        {
            areaImage.color = new Color(255, 255, 255, 0.5f);
            stickImage.color = new Color(255, 255, 255, 0.5f);
            // Releasing snaps the base and knob back to this object's origin.
            area.localPosition = Vector3.zero;
            stick.localPosition = Vector3.zero;
        }
    }


    void DoOnPress(Vector3 pressPos)
    {
        Vector2 localPoint = new Vector2();
        // Converts the screen touch into this object's local UI coordinates through the UI camera,
        // so base and knob positions share that space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, new Vector2(pressPos.x, pressPos.y), uicamera, out localPoint);

        Vector3 _pressPos = new Vector3(localPoint.x, localPoint.y);

        // On the first pressed frame the base jumps to the finger and output is zero; pressed then
        // stays true while any left-half touch remains.
        if (!pressed)
        {
            area.localPosition = _pressPos;
            SetOutput(0, 0, true);
        }
        else
        {
            Vector3 v = _pressPos - area.localPosition;
            v.z = 0;
            float m = v.magnitude;

            // With maxbianjie 30 and finger offset (60,0): the knob sits at (30,0), the base moves
            // to 30 units behind the finger, output (1,0); an offset of (15,0) stays inside and
            // gives (0.5,0).
            if (m > maxbianjie)
            {
                Vector3 vm = v.normalized * maxbianjie;
                area.localPosition = _pressPos - vm;
                stick.localPosition = vm;
                SetOutput(v.x / m, v.y / m,true);
            }
            else
            {
                stick.localPosition = _pressPos - area.localPosition;
                SetOutput(v.x / maxbianjie, v.y / maxbianjie, true);
            }
        }
    }
      
    void UpdateStickPos()
    {
        foreach (Touch t in UnityEngine.Input.touches)
        {
            // Right-half touches are skipped; the return after the first left-half touch stops the
            // release reset below.
            if (t.position.x >= Screen.width / 2)
                continue;
            DoOnPress(t.position);
            return;
        }
        SetOutput(0, 0, false);
    }
}
