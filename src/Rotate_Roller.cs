using UnityEngine;

public class Rotate_Roller : MonoBehaviour {
	Transform Roller;
	// Use this for initialization
	void Start () {
		Roller = gameObject.transform.GetChild (0);
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.localEulerAngles.y >= 0 && transform.localEulerAngles.y < 70) {
			
						Roller.transform.RotateAround (new Vector3 (-1, 0, 0), 5 * Time.deltaTime);
				} else {
						Roller.transform.RotateAround (new Vector3 (0, 0, 1), 5 * Time.deltaTime);
				}
	}
}
