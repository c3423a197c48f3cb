using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd();
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A false return means StartApp did not handle Back, so the app quits.
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                this.exit();
            }
        }
	}

    private void exit() 
    {
        Application.Quit();
    }

}
