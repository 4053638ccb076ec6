/*
 * When the Toggle is on, starting the game shows ads, plays the panel's Run animation, grows the
 * camera from size 1, and 2.5 seconds later destroys the panel and unblocks UIcontroller.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StartGame : MonoBehaviour {
	public Button button;
	public GameObject panelStart;
	public GameObject cameraB;
	float size;
	public void ButtonStart(){
		// Find needs an active object named "Toggle" in the scene.
		if(GameObject.Find ("Toggle").GetComponent<Toggle>().isOn){
			UIData._Instance.ShowAd();
			MyAdvertisement.HideBanner();
			size = 1;
			Destroy (button.gameObject);
			panelStart.gameObject.GetComponent<Animator> ().SetTrigger ("Run");
			StartCoroutine (Destroy ());
			InvokeRepeating ("ChangeSizeCamera", 0, 0.01f);
			PlayerPrefs.SetInt("toggle",1);
		}

	}

	IEnumerator Destroy(){
		yield return new WaitForSeconds (2.5f);
		Destroy (panelStart.gameObject);
		MonoSingleton<UIcontroller>.instance.isMove = false;
		MonoSingleton<UIcontroller>.instance.isBlock = false;
		MyAdvertisement.ShowFullNormal();

	}

	void ChangeSizeCamera(){
		// Adds 0.004 per call, so the size passes 3 after about 500 calls from 1. CancelInvoke
		// then stops every Invoke on this component.
		size += 0.004f;
		cameraB.GetComponent<Camera> ().orthographicSize = size;
		if (size > 3) {
			CancelInvoke ();
		}
	}
}
