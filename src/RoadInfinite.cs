/*
 * Keeps the road endless: once the camera's z passes road_[i], i advances, wrapping to 0 after the
 * last piece, and that next piece jumps forward by inc_*2.
 */
using UnityEngine;

public class RoadInfinite : MonoBehaviour {

	public GameObject[] road_ ;
	public Vector3 init_ ;
	public float next_pos ;
	public float inc_ ;
	public GameObject cam_;
	public int i = 1; 

		void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	
	// Update is called once per frame
 

	void Update () {

		if(cam_.transform.position.z > road_[i].transform.position.z)
		{
		if( i >= (road_.Length -1) ) i = 0; else i = i+1;
			road_[i].transform.position = new Vector3(road_[i].transform.position.x,road_[i].transform.position.y,road_[i].transform.position.z + (inc_*2));

		}
	}
}
