using UnityEngine;

public class RaysRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.RotateAround(new Vector3(0,0,1), 5 * Time.deltaTime); 
	}
}
