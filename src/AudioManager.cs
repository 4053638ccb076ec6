/*
 * Plays one-shot sound effects for game events through the AudioSource on the same GameObject.
 * Callers reach it through the singleton instance, and each public method plays one assigned clip.
 * ConfirmBarn chooses an animal clip from a barn name string.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoSingleton<AudioManager> {

	AudioSource audio;
	public AudioClip startBuild, startPlant, chicken, cow, pig, cuu, de, click1, click2, hetvang, quaman, havert;
	static Dictionary<string ,int> n;
	// Use this for initialization
	void Start () {

		// Every play method uses this reference, so sounds work only once Start has run and the
		// GameObject has an AudioSource.
		audio = gameObject.GetComponent<AudioSource>();
	
	}



	public void StartBuild () {
		audio.PlayOneShot (startBuild);
	}

	public void StartPlant () {
		audio.PlayOneShot (startPlant);
	}

	/// <summary>
	/// Matching is exact and case-sensitive. For example, "Chuongbo" plays the cow clip, while any
	/// unlisted name plays nothing.
	/// </summary>
	public void ConfirmBarn (string nameBarn) {
		switch (nameBarn) {
		case "Chuongga":
			Chicken ();
			break;
		case "Chuongbo":
			Cow ();
			break;
		case "Chuonglon":
			Pig ();
			break;
		case "Chuongcuu":
			Cuu ();
			break;
		case "Chuongde":
			De ();
			break;
		}
	}

	void Chicken () {
		audio.PlayOneShot (chicken);
	}

	void Cow () {
		audio.PlayOneShot (cow);
	}

	void Pig () {
		audio.PlayOneShot (pig);
	}
	void Cuu () {
		audio.PlayOneShot (cuu);
	}

	void De () {
		audio.PlayOneShot (de);
	}

	public void Click1 () {
		audio.PlayOneShot (click1);
	}

	public void Click2 () {
		audio.PlayOneShot (click2);
	}

	public void HetVang () {
		audio.PlayOneShot (hetvang);
	}

	public void QuaMan () {
		audio.PlayOneShot (quaman);	
	}

	public void Havert () {
		audio.PlayOneShot (havert);
	}
}
