/*
 * Counts delay down by each frame's time and destroys its object once it falls below zero.
 */
using UnityEngine;

public class WFX_Demo_DeleteAfterDelay : MonoBehaviour {
	public float delay = 1f;
	
	void Update () {
		delay -= Time.deltaTime;
		if (delay < 0) {
			Destroy(gameObject);
		}
	}
}
