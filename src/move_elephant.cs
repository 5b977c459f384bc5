/*
 * While time scale is exactly 1, shifts this object along world z by speet every frame, toward
 * negative z unless back is set.
 */
using UnityEngine;

public class move_elephant : MonoBehaviour {

	public float speet;
	public bool back;

		void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Time.timeScale==1){

		if(back==false) transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-speet);
		else transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+speet);
		}
	}
}
