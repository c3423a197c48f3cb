/*
 * Adds the win and lose screens to a FishEating level.
 */
using UnityEngine;

public class level1complete : FishEating {
	public Texture Next;
	public Texture Replay;
	public Texture Menu;
	public Texture LevelCompleted;
	public Texture LevelFailed;
	bool isads;
	/// <summary>
	/// Cleared by any dialog button, so timeScale goes back to 1 in that same GUI pass, before the
	/// requested scene loads.
	/// </summary>
	bool paused=true;
	void Start()
    {
        // Start runs once per scene load, so each load allows one interstitial.
        isads = true;
    }
	void OnGUI()
	{
		// Two points win build index 1, and build indices 2 to 4 need 8.
		int maxscore=2;
		int level=Application.loadedLevel;
		if(level==2)
			maxscore=8;
		if(level==3)
			maxscore=8;
		if(level==4)
			maxscore=8;
		if(score>=maxscore)
		{
			// Stores the build index minus one, so winning build index 2 stores 1, which unlocks
			// the level 2 button in levelselectmenu.
			levelselectmenu.levelcompleted=level-1;
            
			if(isads==true)
			{
                AdsManager.ShowUnityInterstitial();
                isads = false;
                print("level complete");

			}
			// Freezing time also freezes FishEating's countdown, because deltaTime becomes 0.
			showgui=false;
			Time.timeScale=0.0f;
			GUI.BeginGroup(new Rect(Screen.width/2-200,Screen.height/2-100,400,200));
			GUI.Box(new Rect(0,0,400,200),LevelCompleted);
			if(GUI.Button(new Rect(40,60,120,150),Replay))
			{
                Application.LoadLevel(Application.loadedLevel);
				paused=false;
			}
			if(GUI.Button(new Rect(230,60,120,150),Next))
			{
				paused=false;
                Application.LoadLevel(level+1);
                
			}
			if(paused==false)
			{
				Time.timeScale=1.0f;
			}
			GUI.EndGroup();
		}

			// Exact equality works because FishEating clamps an expired timer to 0 every frame.
			if(timer==0)
			{
				if(isads==true)
				{
                    AdsManager.ShowUnityInterstitial();
                    isads = false;
					Debug.Log("Time ended");
				}
                Time.timeScale = 0.0f;
					FishEating.showgui=false;
					GUI.BeginGroup(new Rect(Screen.width/2-200,Screen.height/2-100,400,200));
					GUI.Box(new Rect(0,0,400,200),LevelFailed);
					if(GUI.Button(new Rect(40,60,120,150),Replay))
					{
						Application.LoadLevel(Application.loadedLevel);
						paused=false;
					}
					if(GUI.Button(new Rect(230,60,120,150),Menu))
					{
						paused=false;
						Application.LoadLevel ("levelselect");
					}
					if(paused==false)
					{
						Time.timeScale=1.0f;
					}
				    GUI.EndGroup();
			}
		
	}
}
