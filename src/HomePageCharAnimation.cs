using UnityEngine;

public class HomePageCharAnimation : MonoBehaviour {
	Animator animator;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
