using UnityEngine;


public class sound_delay : MonoBehaviour {

  	public AudioClip s;
	public float dela;
	void Start () {

		// Plays s at once, then again every dela seconds.
		InvokeRepeating("splay",0,dela);
	
}
	public void splay () {

		audio.PlayOneShot(s);
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
