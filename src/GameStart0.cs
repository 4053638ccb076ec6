/*
 * Destroy removes this whole game object, not just the component.
 */
using UnityEngine;

public class GameStart0 : MonoBehaviour {

	public void Destroy()
	{
		Destroy (gameObject);
	}
}
