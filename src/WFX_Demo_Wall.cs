/*
 * When its collider is clicked, casts a ray from the main camera through the cursor and spawns a
 * particle from demo at the hit point, with its forward axis turned along the surface normal.
 */
using UnityEngine;

public class WFX_Demo_Wall : MonoBehaviour {
	public WFX_Demo demo;
	
	void OnMouseDown () {
		RaycastHit hit = new RaycastHit();
		if (collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999f)) {
			GameObject part = demo.spawnParticle();
			part.transform.position = hit.point;
			part.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		}
	}
}
