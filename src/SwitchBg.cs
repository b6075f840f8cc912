/*
 * At start, shows only one of the two background objects, chosen by csgActive, and moves csg to
 * the last sibling so it draws on top.
 */
using UnityEngine;

public class SwitchBg : MonoBehaviour {
	public GameObject csgGo;
	public GameObject mmgjGo;
	public bool csgActive = false;

	public int platformData = 1;
	// Use this for initialization
	void Start () {
		csgGo.SetActive (csgActive);
		mmgjGo.SetActive (!csgActive);
		if (csgActive) {
			csgGo.transform.SetAsLastSibling ();		
		}
	}
}
