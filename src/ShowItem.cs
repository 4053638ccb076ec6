/*
 * Pages through this object's children one at a time, shows the 1-based page number in txCount,
 * and wraps in both directions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowItem : MonoBehaviour {
	public Text txCount;
	int childCount;
	int count = 1;

	void Start(){
		// The last four children are left out of paging, so 7 children give pages 1 to 3.
		childCount = gameObject.transform.childCount - 4;
	}

	public void NextTo(){
		if (count == childCount) {
			count = 1;
		} else {
			count += 1;
		}
		Show ();
	}

	public void BackTo(){
		if (count == 1) {
			count = childCount;
		} else {
			count -= 1;
		}
		Show ();
	}

	private void Show(){
		txCount.text = string.Empty + count;
		for (int i = 0; i < childCount; i++) {
			if (count - 1 == i) {
				transform.GetChild (i).gameObject.SetActive (true);
			} else {
				transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}
}
