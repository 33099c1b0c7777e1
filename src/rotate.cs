/*
 * Turns its object three degrees about x each frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	
	void Update () {
		transform.Rotate(-3, 0, 0);
	}
	
}
