/*
 * Draws a solid box gizmo in the Scene view between the corners passed to Show, until Hide is
 * called.
 */
using UnityEngine;

public class ShowBox : MonoBehaviour {
	private bool show = false;

	private Vector3 min;
	private Vector3 max;

	Vector3 d2,d3,d4;
	public void Show(Vector3 min, Vector3 max){
		this.show = true;

		this.min = min;
		this.max = max;
	}

	public void Hide(){
		this.show = false;
	}

	void OnDrawGizmos(){
		if(!show){
			Gizmos.DrawLine(Vector3.zero, Vector3.zero);
			return;
		}
		Gizmos.color = new Color(93 / 255f, 1, 150 / 255f,1);
		// Centre is the corners' midpoint and size their difference: min (0,0,0), max (2,4,2)
		// gives centre (1,2,1), size (2,4,2).
		Gizmos.DrawCube((min + max)/2, (max - min));
	}
}
