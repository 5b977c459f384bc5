/*
 * Each frame puts this object two local units ahead of cameras, two below banda's height, with yaw
 * turned 180 degrees from the camera's.
 */
using UnityEngine;

public class height_factor : MonoBehaviour {

	public GameObject banda, cameras;
	private Vector3 fwd_cameras ;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		fwd_cameras = cameras.transform.TransformPoint(Vector3.forward * 2); 

		this.transform.position = new Vector3(fwd_cameras.x , banda.transform.position.y - 2, fwd_cameras.z);

		this.transform.eulerAngles =  new Vector3(this.transform.eulerAngles.x, cameras.transform.eulerAngles.y + 180, this.transform.eulerAngles.z);
		 
	}
}
