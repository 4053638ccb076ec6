using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating reward popup: shows coin and experience change, rises, and removes itself after 2
/// seconds.
/// </summary>
public class Coin : MonoBehaviour {
	Text text1;
	Text text2;
	Text text4;
	
	// Use this for initialization
	public void CalculateCoin (int coin, int experience) {
		text1 = gameObject.transform.GetChild (0).GetComponent<Text> ();
		text2 = gameObject.transform.GetChild (1).GetComponent<Text>();
		text4 = gameObject.transform.GetChild (3).GetComponent<Text> ();
		text2.text = "" + coin;
		if (coin > 0) 
		{
			// Zero coins shows "-", the same as a loss.
			text4.text = "+";
		}			
		else
		{
			text4.text="-";
		}
		text1.text = "" + experience;
		Destroy (gameObject, 2);
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		// Rises 0.5 units per second regardless of frame rate.
		transform.Translate(Vector3.up* 0.5f*Time.deltaTime);
	}
}
