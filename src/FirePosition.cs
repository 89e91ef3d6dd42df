/*
 * Points a child particle animator's push along +X when the object's local yaw is under 70
 * degrees, otherwise along -Z.
 */
using UnityEngine;

public class FirePosition : MonoBehaviour 
{

	void Start () 
	{
		ParticleAnimator pa;
		pa	=	gameObject.transform.GetComponentInChildren<ParticleAnimator>();	// Direction of PArticle
		
		if(transform.localEulerAngles.y	>=	0	&&	transform.localEulerAngles.y	< 70)
		{
			pa.force	=	new Vector3(15f, 0f, 0f);
		}
		else
		{
			pa.force	=	new Vector3(0, 0, -15f);
		}
		
	}
	
	void Update () 
	{
	
	}
}
