using UnityEngine;

/// <summary>
/// Public instance wrappers over static AdsManager calls, so they can be targeted from
/// inspector-wired events.
/// </summary>
public class Demo : MonoBehaviour {
	
   
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void ShowBanner()
	{
		AdsManager.ShowBanner();
        
	}
	
	public void HideBanner()
	{
		AdsManager.HideBanner();
		
	}
	
	public void ShowInterstitial()
	{
		AdsManager.ShowInterstitial();
		
	}
	public void ShowTestSuit()
	{
		AdsManager.ShowMediationTestSuit();
	}
}
