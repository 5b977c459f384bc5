/*
 * Drives a runner from repeated presses: Up arrow in the editor, joystick buttons 0 to 3
 * elsewhere. Each press starts the run clip and sets speed by how soon it followed the last. While
 * step_time counts down, the fast footstep audio plays. Then the slow clip and idle follow. The
 * playing clip decides how far the object moves, and z position feeds the distance, calorie, timer
 * and speed text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class lambi_lagataar_anim : MonoBehaviour {

	private float quit_time=0, apni_speed;

	public GameObject quit_text;

	public Animation anim ;
	public AnimationClip idle , runn ,slow; 
	bool run;
 
	public AudioClip run_fast ,  run_slow  ;

	private float step_time,distance, calories, taem;

	public Text time_txt,speed_txt,dis_txt ,cal_txt;

	public Image paon;
	public Sprite paon_on, paon_off;

	public Image bt_status;
	public Sprite bt_on, bt_off;

 	
	void Start () {

		// bt_status shows bt_on when any joystick name is listed at start, else bt_off.
		string[] joysticks = Input.GetJoystickNames(); 
		
		if(joysticks.Length>0)bt_status.sprite = bt_on;
		else bt_status.sprite = bt_off;
	
 	
	}
	
	// Update is called once per frame
	void Update () {
	

		if(Input.GetKeyDown(KeyCode.Escape))
		{
		// A first press opens a 4-second window and shows quit_text. The text hides below 2, so a
		// second press within about 2 seconds quits.
		if(quit_time <= 2)
		{
		quit_time=4;
		quit_text.SetActive(true);

		}
		else 
		Application.Quit();

		}

		if(quit_time > 0) 
		quit_time=quit_time - Time.deltaTime ;

		if(quit_time < 2)
		quit_text.SetActive(false);
 
 
	// For example, z 7200 shows 2.00M and 51.0Cal.
	distance = transform.position.z/3600 ;
	dis_txt.text = distance.ToString("F2")+"M" ;
	
	calories = (distance)*25.5f ;
	cal_txt.text = calories.ToString("F1")+"Cal";

	// The timer and footstep audio run whenever the idle clip is off; while idle, speed is zeroed
	// and audio muted.
	if( anim[idle.name].enabled == false  )  
	{ 	audio.mute = false;

		taem =  taem + Time.deltaTime ;	

		// Seconds below 10 get a leading zero: 65.3 seconds shows 01:05.
		if( (Mathf.FloorToInt(taem%60)) < 10)
		time_txt.text = Mathf.FloorToInt(taem/60).ToString("00") + ":0"+(Mathf.FloorToInt(taem%60)).ToString("F0") ;
		else
		time_txt.text = Mathf.FloorToInt(taem/60).ToString("00") + ":"+(Mathf.FloorToInt(taem%60)).ToString("F0") ;
	}
	else  
	{
		apni_speed = 0; 
		audio.mute = true;

	}



	if( Application.isEditor == true )
	{


		if( Input.GetKeyDown(KeyCode.UpArrow))
		{	


		paon.sprite = paon_on ;

		anim.CrossFade(runn.name); 
	
	    // Uses what is left of step_time from the last press before resetting it to 2: a first press
	    // gives 8, and a press with 1.2 left gives 12.
	    apni_speed	= step_time * 10 ; 

	    apni_speed = Mathf.Clamp(apni_speed, 8, 16);
		
		step_time=2;
		run = true ;
		StartCoroutine(kadam_off());
  	
	}

	}

	else
	{


	if( Input.GetKeyDown(KeyCode.JoystickButton2)  || Input.GetKeyDown(KeyCode.JoystickButton1) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton3) )
		{	

		paon.sprite = paon_on ;

		anim.CrossFade(runn.name); 
	
	    apni_speed	= step_time * 10 ; 

	    apni_speed = Mathf.Clamp(apni_speed, 8, 16);
		
		step_time=2;
		run = true ;
		StartCoroutine(kadam_off());
  	
	}

	}

	// step_time runs down for 2 seconds after a press; at zero the slow clip plays, then idle after 1
	// second.
	if (run) { if(step_time > 0){ step_time = step_time - Time.deltaTime;
		 
			audio.clip = run_fast;
			if(!audio.isPlaying)audio.Play();

	}
	else
	{ 
	// Clearing run makes this branch run once per stop; zeroing step_time means a later press
	// starts at the minimum speed of 8.
	anim.CrossFade(slow.name); 
		StartCoroutine(idol());
	step_time=0;
	run = false ;
	}
		 
	}

	// A running clip moves at full apni_speed and a slowing clip at a third; the label is 2.5
	// times that, so 16 reads 40.0 and slowing from 12 reads 10.0.
	if (anim[runn.name].enabled==true)
	{
		transform.position = transform.position + transform.forward * apni_speed * Time.deltaTime ;
	
	speed_txt.text = (apni_speed * 2.5f).ToString("F1");
	}
	else if (anim[slow.name].enabled==true)
	 { 

		transform.position = transform.position + transform.forward * (apni_speed/3) * Time.deltaTime ;
		speed_txt.text = ((apni_speed/3) * 2.5f).ToString("F1");

	 }
	
	}


	/// <summary>
	/// Swaps in run_slow, starting playback if the source is silent, and crossfades to idle a
	/// second later.
	/// </summary>
	public IEnumerator idol(){
		audio.clip = run_slow;

			if(!audio.isPlaying)audio.Play();

		yield return new WaitForSeconds(1f);
		anim.CrossFade(idle.name);
	}
 

	/// <summary>
	/// Sets paon back to paon_off half a second after a press.
	/// </summary>
	public IEnumerator kadam_off(){
		yield return new WaitForSeconds(0.5f);
		paon.sprite = paon_off ;
	}

 
}
