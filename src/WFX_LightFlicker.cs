/*
 * Toggles the light on and off, holding each state for about time seconds, measured in frame
 * deltas.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof (Light))]
public class WFX_LightFlicker : MonoBehaviour {
	private float timer;
	public float time = 0.05f;

    void Start() {
        timer = time;
        StartCoroutine("Flicker");
    }

	IEnumerator Flicker () {
        while(true)
        {
            light.enabled = !light.enabled;
            
            // Each state lasts at least one frame, so a time shorter than a frame toggles once per
            // frame. Any overshoot below zero is dropped when timer resets.
            do {
            	 timer -= Time.deltaTime;
            	yield return null;
            } while(timer > 0);
            
            timer = time;        
        }
    }
}
