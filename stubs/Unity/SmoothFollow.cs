/*
 * Stand-in for the SmoothFollow camera script: each LateUpdate it keeps the camera behind and above
 * its target, turning toward the target's yaw at rotationDamping a second.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	void LateUpdate()
	{
		if (!target) return;
		float yaw = transform.eulerAngles.y;
		float turn = ((target.eulerAngles.y - yaw) % 360f + 540f) % 360f - 180f;
		yaw += turn * Mathf.Clamp01(rotationDamping * Time.deltaTime);
		float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);
		Vector3 position = target.position - Quaternion.Euler(0f, yaw, 0f) * Vector3.forward * distance;
		position.y = y;
		transform.position = position;
		transform.rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}
}
