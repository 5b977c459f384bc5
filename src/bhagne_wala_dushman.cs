/*
 * Moves forward at speed each frame; once 150 units ahead of khilari in z, it is put 30 behind and
 * gains 1 speed while below 13.
 */
using UnityEngine;

public class bhagne_wala_dushman : MonoBehaviour {

	public GameObject khilari;
	public float speed;

	

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(transform.position.z > khilari.transform.position.z + 150) 
		{ 
		transform.position = new Vector3(transform.position.x,transform.position.y,khilari.transform.position.z - 30) ;
         if(speed<13)speed=speed+1;
		}

 transform.position=transform.position + transform.forward*speed*Time.deltaTime;

	}

}
