/*
 * Spins the coin about the world up axis at a frame-rate independent speed.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.RotateAround(Vector3.up, 5*Time.deltaTime);		// Rotation of coins on stage.
	
	}
}
