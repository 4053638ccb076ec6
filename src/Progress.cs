/*
 * Grows slide's width from 0.1 by 0.05 every 0.1 s and destroys itself once past 0.9, about 1.7
 * seconds.
 */
using UnityEngine;

public class Progress : MonoBehaviour {
	public GameObject slide ;
	float x ;
	// Use this for initialization
	void Start () {
		x = 0.1f;
		InvokeRepeating ("ProgressBar", 0.0f, 0.1f);
	}
	void ProgressBar()
	{
		x = x + 0.05f;
		slide.transform.localScale = new Vector3 (x, 1, 1);
		if (x > 0.9f) 
		{
			Destroy(gameObject);
		}
	}
}
