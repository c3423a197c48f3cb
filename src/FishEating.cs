/*
 * Runs one timed food-eating level. The timer counts down in Update, and the score rises by one
 * for each collision with an object tagged "Food", which is destroyed. OnGUI draws the timer box,
 * a pause button and a health-bar image picked by the score. The static showgui flag is shared
 * with level1complete, which subclasses this class and reads timer and score to show its end
 * screens. Pausing sets Time.timeScale to 0, and every dialog button sets it back to 1 because the
 * value carries over scene loads.
 */
using UnityEngine;

public class FishEating : MonoBehaviour {
	public Font f;
	public GUISkin newskin;
	public Font DialogButtonFont;
	public GUISkin DialogButtonSkin;
	public GameObject water;
	public float TotalTime=10.0F;
	public float timer;
	public GUIText TimerGUI;
	public float TotalScore=10.0F;
	public float score=0.0F;
	public GUIText ScoreGUI;
	public GUIStyle Pause;
	public Texture HealthBar0;
	public Texture HealthBar1;
	public Texture HealthBar2;
	public Texture HealthBar3;
	public Texture HealthBar4;
	public Texture HealthBar5;
	public Texture HealthBar6;
	public Texture HealthBar7;
	public Texture HealthBar8; 
	/// <summary>
	/// Static, so every instance and subclass shares one HUD visibility flag.
	/// </summary>
	public static bool showgui;

	GUIStyle customButton;
	bool PausePressed=false;
	public Texture Resume;
	public Texture Replay;
	public Texture Menu;
	public Texture PauseDialog;
	
	void  OnCollisionEnter (Collision collision) {		
		if(collision.gameObject.tag=="Food")
		{
				Destroy( collision.gameObject);
				score=score+1;
		}
	}
	void Update () {
		// GetKey is true for each frame the key is held, so holding Escape keeps setting the flag.
		if(Input.GetKey("escape"))
        {
            PausePressed=true;
        }
        // TotalTime is overwritten with the remaining time, so it shrinks each frame; for example
        // 10 minus a 0.02 s frame leaves 9.98. With timeScale at 0, deltaTime is 0 and the
        // countdown stops.
        timer=TotalTime - Time.deltaTime;
	    TotalTime=timer;
		SetTimer();
		HideWater();
		TimerGUI.text=timer.ToString("0")+" sec";
		ScoreGUI.text="Score: "+score.ToString();
	}
	void SetTimer()
	{
		// Only timer is clamped while TotalTime keeps going negative, so after time runs out timer
		// is reset to exactly 0 every frame, which level1complete's timer == 0 check relies on.
		if(timer<=0)
		{
			timer=0;
		}
		// Time is frozen only under the pause dialog and the end screens, which hide the HUD.
		if(Time.timeScale>0)
			showgui=true;
	}
	void HideWater()
	{
		// With the default TotalTime of 10 this holds from the first frame, so the water is hidden
		// right away.
		if(timer<58)
		{
			water.SetActive(false);
		}
	}
	void OnGUI()
	{
		GUI.skin=newskin;
		GUI.skin.font=f;
		if(showgui==true)
		{	
			GUI.Box(new Rect(0,0,250,60),TimerGUI.text);
			if(GUI.Button(new Rect(Screen.width-110,80,100,100),string.Empty,Pause))
			   {
				   // The interstitial is requested on the same click that opens the pause dialog.
				   AdsManager.ShowAdmobInterstitial();
				   PausePressed=true;
			}
			// Scores 0 to 7 each pick their own texture, and any other value, including 8 or more,
			// shows HealthBar8.
			if(score==0)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar0);
			else if(score==1)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar1);
			else if(score==2)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar2);
			else if(score==3)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar3);
			else if(score==4)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar4);
			else if(score==5)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar5);
			else if(score==6)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar6);
			else if(score==7)
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar7);
			else
				GUI.Label(new Rect(Screen.width-250,0,250,60),HealthBar8);
		}
		if(PausePressed==true)
		{
			showgui=false;
			print("paused dialog box");
			Time.timeScale=0.0f;
			GUI.skin=DialogButtonSkin;
			GUI.skin.font=DialogButtonFont;
			GUI.BeginGroup(new Rect(Screen.width/2-200,Screen.height/2-100,400,200));
			GUI.Box(new Rect(0,0,400,200),PauseDialog);
			if(GUI.Button(new Rect(10,60,120,150),Resume))
			{
				showgui=true;
				PausePressed=false;
				Time.timeScale=1.0f;
			}
			if(GUI.Button(new Rect(135,60,120,150),Replay))
			{
				showgui=true;
                // LoadLevel takes effect at the end of the frame, so the lines below still run and
                // timeScale is restored before the scene reloads.
                Application.LoadLevel(Application.loadedLevel);
				PausePressed=false;
				Time.timeScale=1.0f;
			}
			if(GUI.Button(new Rect(265,60,120,150),Menu))
			{
                Application.LoadLevel("welcome");
				PausePressed=false;
			    Time.timeScale=1.0f;
			}
			GUI.EndGroup();
			
		}
		
	}
}
