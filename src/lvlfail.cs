/*
 * Shows the level-failed panel when the player enters this trigger, then freezes the game and may
 * show ads. Awake mirrors the sound setting onto the global audio pause, and Start sets up both ad
 * networks.
 */
using UnityEngine;
using admob;
using Heyzap;
		
public class lvlfail : MonoBehaviour {
	
	public  GameObject levelfail;
	public GameObject arrow;
	/// <summary>
	/// Cleared only when an interstitial is actually shown, so later trigger entries don't show
	/// another.
	/// </summary>
	private bool adBool;
	void Awake()
	{
		
		if (Main2.sound == false) 
		{
			
			AudioListener.pause = true;
		} 
		else
		{
			AudioListener.pause = false;
		}
	}
	// Use this for initialization
	void Start () 
	{
		adBool = true;
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		HZInterstitialAd.Fetch ();
		
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.tag == "Player")
		{
			levelfail.SetActive (true);
			AudioListener.pause = true;
			Admob.Instance ().removeBanner ("gamePlay");
			if(adBool == true )
			{
				if(PlayerPrefs.GetInt("ads")!=1)
				{
					Admob.Instance().showBannerRelative(admob.AdSize.IABBanner,admob.AdPosition.TOP_CENTER,0,"lvlfail1");
					// Heyzap is tried first, and Unity Ads only when no Heyzap interstitial is
					// ready.
					if (HZInterstitialAd.IsAvailable()) {
						HZInterstitialAd.Show();
						HZInterstitialAd.Fetch();
						adBool = false;
						
					} 
					else if(UnityEngine.Advertisements.Advertisement.IsReady())
					{
						UnityEngine.Advertisements.Advertisement.Show();
						adBool = false;
					}
					
				}
			}
			Time.timeScale = 0;
			Destroy (arrow);
		}
	}
}
