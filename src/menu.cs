using UnityEngine;

public class menu : MonoBehaviour {

	private float native_width, native_height , waqt;
	/// <summary>
	/// Static, so it is shared by every menu instance; Start resets it to false.
	/// </summary>
	static public bool loding;
	private bool isquit;
	public Texture patti , quit_bg;
	public GUIStyle loading_ , play_btn, mgames, yes, no;
	public menu () 
	{
		// All GUI rectangles below are laid out for 1280x800 and scaled in OnGUI.
		native_width = 1280; //  basic width of my game set here
		native_height = 800; // basic height of my set here
	}
	
	void Start () {

		Time.timeScale=1;
		loding = false;
	
	}
	
	// Update is called once per frame
	 
	void Update () {

		// Escape toggles the quit dialog, but is ignored once loading has started.
		if( Input.GetKeyUp(KeyCode.Escape) && loding==false){

            if(isquit)
            {
                isquit = false;
                
            }
            else
            {
               
                isquit = true;
            }
          
		}
	}

	void OnGUI(){

		// Axes scale separately, so aspect is not kept: 1920x1080 gives rx 1.5 and ry 1.35.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

		if(loding==true)
		{	
		    if(GUI.Button(new Rect(0,0,native_width,native_height),string.Empty,loading_))Application.LoadLevel("1st_patch_LOD");
			// waqt grows once a frame, on the repaint; tapping the loading screen or passing 10
			// loads the level.
			if(Event.current.type == EventType.Repaint) waqt=waqt+Time.deltaTime;

            if (waqt > 10) Application.LoadLevel("1st_patch_LOD");
		}
		else
		{
			if(isquit)
		    {
                // Centres quit_bg on 640,400, the middle of the 1280x800 layout.
                GUI.DrawTexture(new Rect(640 - quit_bg.width / 2, 400 - quit_bg.height / 2, quit_bg.width, quit_bg.height), quit_bg);
              
                if(GUI.Button(new Rect(483,400,107,103),string.Empty,yes))Application.Quit();
                if(GUI.Button(new Rect(690,400,107,103),string.Empty,no))isquit = false;
		    
            }
            else
            {
		//drwa boady
			GUI.DrawTexture(new Rect(0,657,native_width,143),patti);
		//play btn
			if(GUI.Button(new Rect(235,685,395,100),string.Empty,play_btn)){loding = true; gameObject.SendMessage("HideBanner");}
			
			if(GUI.Button(new Rect(650,685,395,100),string.Empty,mgames))Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
            }
		}
	}

}
