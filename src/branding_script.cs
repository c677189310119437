using UnityEngine;
using GoogleMobileAds.Api;

public class branding_script : MonoBehaviour {
	
	public string More_Games_Link = string.Empty;
	
	public string Admob_inter_Code = string.Empty;
	
	public string Admob_banner_Code = string.Empty;
	
	
	
	private InterstitialAd Inter;
	private BannerView Banview;
	
	
	// Use this for initialization
	void Start () {
		// Persists across scene loads so one instance keeps the ad objects.
		DontDestroyOnLoad(gameObject);
		//Admob banner
		Banview = new BannerView(Admob_banner_Code, AdSize.SmartBanner, AdPosition.Top);
		AdRequest Bannerequest = new AdRequest.Builder().Build();
		Banview.LoadAd(Bannerequest);
		// The banner loads hidden; call_admob_banner shows it and destroy_banner hides it again.
		Banview.Hide();
		
		
		//admob interstitial
		prepare_ads();
	}
	
	
	public void prepare_ads()
	{
		// Initialize an InterstitialAd NOTE: This is admob interstitial
		
		Inter = new InterstitialAd(Admob_inter_Code);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		Inter.LoadAd(request);
		
		
		}
	
	
	public void call_more_games(){
// More_Games_Link is empty unless set in the inspector.
Application.OpenURL(More_Games_Link);
	}
	
	
	public void call_admob_inter(){
		Inter.Show();
		// A fresh interstitial is created and loaded right after each Show, ready for the next
		// call.
		prepare_ads();
	}
	
	public void call_admob_banner(){
		Banview.Show();
		
		
		}
		
	public void destroy_banner(){
		Banview.Hide();
		
	}
	
	
	public void buy_pack1(){
		
	}
	
	public void buy_pack2(){
		
	}
	
	public void buy_pack3(){
		
	}
	public void buy_pack4(){
		
	}
	public void buy_pack5(){
		
	}
	
	public void buy_special_pack1(){
		
	}
	public void buy_special_pack2(){
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
