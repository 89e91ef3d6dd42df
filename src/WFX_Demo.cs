/*
 * Holds the effect prefab of the demo scene; spawnParticle makes a new copy of it and returns it.
 */
using UnityEngine;

public class WFX_Demo : MonoBehaviour {
	public GameObject effect;

	public GameObject spawnParticle () {
		return (GameObject)Instantiate(effect);
	}
}
