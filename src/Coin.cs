/*
 * Shows a floating coin and experience popup: CalculateCoin fills its text children, then the
 * object drifts upward and destroys itself after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour {
	Text textExperience;
	Text textCoin;
	Text textSign;
	
	// Use this for initialization
	public void CalculateCoin (int coin, int experience) {
		textExperience = gameObject.transform.GetChild (0).GetComponent<Text> ();
		textCoin = gameObject.transform.GetChild (1).GetComponent<Text>();
		textSign = gameObject.transform.GetChild (3).GetComponent<Text> ();
		textCoin.text = "" + coin;
		// Zero or negative coin values both get the "-" sign.
		if (coin > 0) 
		{
			textSign.text = "+";
		}			
		else
		{
			textSign.text="-";
		}
		textExperience.text = "" + experience;
		Destroy (gameObject, 2);
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.up* 0.5f*Time.deltaTime);
	}
}
