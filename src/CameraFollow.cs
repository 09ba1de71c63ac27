/*
 * Keeps the camera's horizontal offset from the target fixed, so the camera slides sideways with
 * the target while its height and depth stay put.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

public Transform target;
private float distance;

	// Use this for initialization
	void  Start (){
		//find dictance between camera and target
		distance = (transform.position.x - target.position.x);
	}
	
	// Update is called once per frame
	void  Update (){
		if (target.transform != null) {
			transform.position = new Vector3 (target.position.x + distance , transform.position.y , transform.position.z);
		}
	
	}
}
