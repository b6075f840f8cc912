/*
 * Keeps only the list items near the visible window of a vertical scroll view active by toggling
 * the first child of each item under this object's first child. Each scroll event turns the
 * normalized position into a count of scrolled-past items. When that count changes, items from two
 * before the first visible one through the last visible one are enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewOptim : MonoBehaviour {
	private ScrollRect scrollRect;
	private int lastChangeCount;
	public int showCount = 3;
	private int childCount;
	private int deltaCount;
	private Transform grid;

	void Start () {
		scrollRect = GetComponent<ScrollRect>();
		scrollRect.onValueChanged.AddListener(OnValueChanged);
		grid = this.transform.GetChild (0); //缓存它的子物体，也就是它的父物体，就是grid
	}

	private void OnValueChanged (Vector2 pos) {
		float m_y = pos.y;

		// Clamping keeps scrolledCount between 0 and deltaCount.
		if(m_y > 1 ) {
			m_y = 1;
		}
		
		if(m_y < 0) {
			m_y = 0;
		}

		//计算出包整体的大小，这个是不会变的
		childCount = grid.childCount;
		//计算出总量
		deltaCount = childCount - showCount;
		//计算出滑块滑出的数量
		int scrolledCount = Mathf.RoundToInt(deltaCount * ( 1 - m_y ));

		//如果没有改变，则直接返回
		if(lastChangeCount == scrolledCount) {
			return;
		}

		lastChangeCount = scrolledCount;

		// With 10 items, showCount 3 and position 0.5, round(7 × 0.5) = 4, so firstIndex is 5,
		// lastIndex is 7, and items 3 through 7 stay active.
		int firstIndex = 1 + scrolledCount;
		int lastIndex = firstIndex + showCount - 1;

		for(int i = 0;i < childCount;i++){
			if(i >= (firstIndex - 2) && i <= lastIndex){
				grid.GetChild(i).GetChild(0).gameObject.SetActive(true);
			}else{
				grid.GetChild(i).GetChild (0).gameObject.SetActive(false);
			}
		}
			

	}

	void Update () {
	}
}
