/*
 * Makes an object hop repeatedly above its starting local position. Height follows init*t +
 * add*t²/2 and restarts once it falls back to zero; with the defaults it peaks near 14.5 units.
 */
using UnityEngine;

public class Float : MonoBehaviour {
    public float init = 40;
    public float add=-55;
    float posy;
    float time;
    Vector3 pos;
    // Use this for initialization
    void Start () {
        pos = this.gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        posy = init * time + 0.5f * add * time*time;
        this.gameObject.transform.localPosition = pos + new Vector3(0, posy, 0);
        if(posy<=0)
        {
            posy = 0;
            time = 0;
        }
	}
}
