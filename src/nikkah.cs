/*
 * Copies ref_obj's position onto this object every physics step.
 */
using UnityEngine;





public class nikkah : MonoBehaviour {



	public GameObject ref_obj;

	void Start () {
	
	}



	void FixedUpdate () {
	
		transform.position = ref_obj.transform.position ;



	}

}
