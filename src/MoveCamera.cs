/*
 * Drags the camera while the primary mouse button is held.
 */
using UnityEngine;

public class MoveCamera : MonoSingleton<MoveCamera> {
	public GameObject cameraB;
	Vector3 click1, click2, move, positionB;
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			click1 = Camera.main.ScreenToViewportPoint(Input.mousePosition);
			positionB = cameraB.transform.position;
		}
		if (Input.GetMouseButton(0)) {
			click2 = Camera.main.ScreenToViewportPoint(Input.mousePosition);
			move = click2 - click1 ;
			// The offset is measured from the press position. Scaling x by 8 and y by 10 turns
			// viewport units into world movement, and subtracting it makes the view follow the
			// drag.
			cameraB.transform.position = positionB - new Vector3(move.x*8,move.y*10,move.z) ; 

		}
	}
}
