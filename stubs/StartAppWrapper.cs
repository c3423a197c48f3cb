// Stand-in for the StartApp ad SDK: loadAd loads one ad, and Back shows it when one is loaded.
using UnityEngine;

namespace StartApp {
public static class StartAppWrapper {
	static bool loaded;
	public static void loadAd() { loaded = true; }
	public static bool onBackPressed(string gameObjectName) {
		if (!loaded) return false;
		loaded = false;
		Debug.Log("StartApp: ad shown on Back from " + gameObjectName);
		return true;
	}
}
}
