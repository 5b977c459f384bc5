/*
 * Each frame after other updates, holds local pitch within -85..-20 degrees whenever local yaw is
 * turned more than 130 degrees either way.
 */
using UnityEngine;

public class clamp_angle : MonoBehaviour {

	float angle_x, angle_y ;

		void Start () {

	}
	
	void LateUpdate () {
	 

		angle_x = transform.localEulerAngles.x ;
		angle_y = transform.localEulerAngles.y ;

		// Euler angles come back as 0..360, so 350 becomes -10 here.
		if(angle_y > 180) angle_y = angle_y - 360;
		if(angle_x > 180) angle_x = angle_x - 360;

		if (Mathf.Abs(angle_y) > 130 )
		transform.localEulerAngles = new Vector3(Mathf.Clamp(angle_x ,-85 ,-20), transform.localEulerAngles.y, transform.localEulerAngles.z);
	}
}
