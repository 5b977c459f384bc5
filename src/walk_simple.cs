/*
 * Walks this object across the ground along its first child's facing. An on-screen button toggles
 * walking, and holding Escape loads main_menu.
 */
using UnityEngine;

public class walk_simple : MonoBehaviour {

	public  GUIStyle btn_walk, btn_stop;

    Rect btn  ;
    public float speed ;
    bool stopped ;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// A 160-pixel square inset 10 pixels from the bottom-right corner, sized once on waking.
		btn = new Rect((Screen.width)-170,(Screen.height)-170,160,160);
    }

   
   public void start_stop () {
	
    if(stopped)
	stopped =false ;
	else
	stopped = true ;

	}
	
	void Update () {

        if (Input.GetKey(KeyCode.Escape)) Application.LoadLevel("main_menu");

		// Dropping y keeps the walker level, so the step shrinks as the child pitches: at 60
		// degrees down the horizontal part is 0.5 of speed.
		if(stopped == false)  transform.position = transform.position + new Vector3(transform.GetChild(0).TransformDirection(Vector3.forward).x,0,transform.GetChild(0).TransformDirection(Vector3.forward).z) * speed * Time.deltaTime;
     }

    void OnGUI () 
    {
            
        
        // Shows btn_walk while stopped and btn_stop while walking; clicking either flips stopped.
        if(stopped == true)
        {
            if(GUI.Button(btn, string.Empty,btn_walk)) start_stop ();
        
         }
         else
         {
	        if(GUI.Button(btn, string.Empty,btn_stop)) start_stop ();
	
	     }
    }
}
