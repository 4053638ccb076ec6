using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints its Image red on start and does nothing else.
/// </summary>
public class EffectHand : MonoBehaviour {
	float tg;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Image>().color = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
