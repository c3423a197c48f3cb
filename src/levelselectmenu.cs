/*
 * Draws the level-select screen with six image buttons. Their positions come from the inspector
 * pairs b1a/b1b to b6a/b6b, used as x and y. Level 1 always loads. Level 2 loads only after the
 * static levelcompleted counter has been set above 0, and a Locked image is drawn over it until
 * then. Escape returns to the welcome scene.
 */
using UnityEngine;

public class levelselectmenu : MonoBehaviour {
	public Font f;
	public GUISkin newskin;
	public GUIStyle style;
	public Texture Locked;
	public Texture ButtonLevel1;
	public Texture ButtonLevel2;
	public Texture ButtonLevel3;
	public Texture ButtonLevel4;
	public Texture ButtonLevel5;
	public Texture ButtonLevel6;
	public float b1a;
	public float b1b;
	public float b2a;
	public float b2b;
	public float b3a;
	public float b3b;
	public float b4a;
	public float b4b;
	public float b5a;
	public float b5b;
	public float b6a;
	public float b6b;
	// Static, so it survives scene loads; level1complete sets it when a level is won.
	public static int levelcompleted;
	void Start () {
        // A banner and an interstitial are both requested each time this scene starts.
        AdsManager.ShowBanner();
        AdsManager.ShowAdmobInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            Application.LoadLevel("welcome");
        }
	}
	void OnGUI()
	{
		GUI.skin=newskin;
		GUI.skin.font=f;
		// This changes the button style on the shared newskin asset itself, so it affects every
		// other user of that skin.
		GUI.skin.button=style;
		if(GUI.Button(new Rect(b1a,b1b,200,100),ButtonLevel1))
		{
			Application.LoadLevel("level1");
		}
		if(GUI.Button(new Rect(b2a,b2b,200,100),ButtonLevel2))
		{
			// The click is read but ignored while no level is recorded as completed.
			if(levelcompleted>0)
				Application.LoadLevel("level2");
		}
		if(levelcompleted==0)
			GUI.Label(new Rect(b2a,b2b,200,100),Locked);
		if(GUI.Button(new Rect(b3a,b3b,200,100),ButtonLevel3))
		{
            Application.LoadLevel("level3");
		}
		// This overlay does not depend on levelcompleted, so it is drawn every frame.
		GUI.Label(new Rect(b3a,b3b,175,62),Locked);
		if(GUI.Button(new Rect(b4a,b4b,200,100),ButtonLevel4))
		{
			Application.LoadLevel("");
		}
		
		GUI.Label(new Rect(b4a,b4b,175,62),Locked);

		if(GUI.Button(new Rect(b5a,b5b,200,100),ButtonLevel5))
		{
			Application.LoadLevel("");
		}
		GUI.Label(new Rect(b5a,b5b,175,62),Locked);
		if(GUI.Button(new Rect(b6a,b6b,200,100),ButtonLevel6))
		{
			
		}
		GUI.Label(new Rect(b6a,b6b,200,100),Locked);
	}
}
