/*
 * Draws the title-screen menu with Unity's immediate-mode GUI and shows a banner ad when the
 * object wakes. OnGUI runs every GUI event and draws three image buttons: Play opens the
 * level-select scene, the Sound-styled button toggles an instructions panel, and More opens a
 * store page. Pressing Escape in Update sets the quit flag, and OnGUI then draws a Yes/No dialog
 * until one of its buttons is clicked.
 */
using UnityEngine;
public class AnimatedGifDrawer : MonoBehaviour {

    public GUIStyle Play;
    public GUIStyle Controls;
    public GUIStyle Sound;
    public GUIStyle More;
    public GUIStyle Share;
    public GUIStyle Yes;
    public GUIStyle No;
    public Texture QuitDialog;
    public Texture Instructions;
    public GUISkin newskin;

    bool help;
    bool quit;

    void Awake()
    {
        AdsManager.ShowBanner();
    }
    void OnGUI()
    {
        // The custom skin is applied only around the three main buttons and reset to null
        // afterwards, so the instruction and quit boxes use Unity's default skin.
        GUI.skin=newskin;
        if(GUI.Button(new Rect(22, Screen.height - 220, 198, 198), string.Empty, Play))
        {
            Application.LoadLevel("levelselect");
        }
        if(GUI.Button(new Rect(Screen.width-130, Screen.height-250, 100, 100),string.Empty,Sound))
        {
            help = !help;
        }
        if(GUI.Button(new Rect(Screen.width-130, Screen.height-130, 100, 100), string.Empty,More))
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en");
        }
        GUI.skin=null;
        if (help)
        {
            // The group is anchored 200 px left and 100 px above the screen centre, and the box is
            // drawn at its origin.
            GUI.BeginGroup(new Rect(Screen.width/2-200,Screen.height/2-100,850,700));
            GUI.Box(new Rect(0,0,500,300),Instructions);
            GUI.EndGroup();
        }
      
        if(quit)
        {
            
            GUI.BeginGroup(new Rect(Screen.width/2-200,Screen.height/2-100,400,200));
            GUI.Box(new Rect(0,0,400,150),QuitDialog);
            // The skin is swapped in only for the Yes and No buttons and cleared again before the
            // group closes.
            GUI.skin=newskin;
            if(GUI.Button(new Rect(60,60,100,75),string.Empty,Yes))
            {
                Debug.Log("Quit");
                Application.Quit();
            }
            if(GUI.Button(new Rect(265,60,100,75),string.Empty,No))
            {
                Debug.Log("Quit");   
                // Clearing the flag hides the dialog from the next GUI event on; Escape sets it
                // again.
                quit=false;
            }
            GUI.skin=null;
            GUI.EndGroup();
        }
    }
	void Update () {
	    if(Input.GetKeyDown("escape"))
        {
            quit=true;
        }
	}
}
