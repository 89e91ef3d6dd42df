/*
 * Every half second, checks whether the particle system and its children are still alive. Once
 * they have finished, it deactivates or destroys the object and stops checking.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class WFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate;

    /// <summary>
    /// Starts on each enable, so an object that was only deactivated is watched again when it is
    /// reused.
    /// </summary>
    void OnEnable() {
        StartCoroutine("CheckIfAlive");
    }
	
	IEnumerator CheckIfAlive () {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!particleSystem.IsAlive(true))
            {
            	if(OnlyDeactivate) {
	                this.gameObject.SetActive(false);
	            } else {
	                GameObject.Destroy(this.gameObject);
	            }
	            break;
	    	}
        }
    }
}
