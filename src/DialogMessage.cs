/*
 * Hide deactivates the message object that Decorate shows when coins fall short.
 */
using UnityEngine;

public class DialogMessage : MonoBehaviour
{

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
