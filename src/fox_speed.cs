/*
 * Gives this object's Animator a random playback speed from 0.6 to 1.1.
 */
using UnityEngine;

public class fox_speed : MonoBehaviour {

	private Animator anim;

	void Start () {

	anim = GetComponent(typeof(Animator)) as Animator;
	anim.speed = Random.Range(0.6f,1.1f);
	
	}
	
}
