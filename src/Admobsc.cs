using UnityEngine;
using GoogleMobileAds.Api;

public class Admobsc : MonoBehaviour {
	public static Admobsc m_Instance;

	public string adUnitID;
	public string adUnitID_FULL;

	private BannerView  m_bannerView ;
	private InterstitialAd m_interstitial;
	private AdRequest       m_request ;

	// Use this for initialization
	void Awake()
	{
		
		// 이미 할당된 인스턴스가 있다면
		if (m_Instance != null)
			Destroy(this.gameObject);
		else
		{
			// A later copy destroys its whole GameObject, so only the first instance stays
			// reachable through m_Instance.
			m_Instance = this;

			DontDestroyOnLoad (this.gameObject); // 파괴되지 않도록 한다.
		}

	}

	void Start () {
	
		// A copy destroyed in Awake creates no ads of its own.
		if (m_Instance != this)
			return;
		m_bannerView = new BannerView(adUnitID, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		
		
		// Create an empty ad request.
		m_request = new AdRequest.Builder().Build();
		
		
		// Load the banner with the request.
		AdRequest request = new AdRequest.Builder().Build();
		m_bannerView.LoadAd(request);

		// The banner is loaded and then hidden at once, so BannerShow only has to reveal it.
		BannerHide ();

		// 전면 광고 
		CreateInterstitial ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 전면 광고 
	private void CreateInterstitial()
	{
		m_interstitial = new InterstitialAd(adUnitID_FULL);		
		m_interstitial.LoadAd (m_request);
	}



	public void BannerShow()
	{
		m_bannerView.Show ();
	}

	public void BannerHide()
	{
		m_bannerView.Hide ();
	}

	/// <summary>
	/// An interstitial shows only once, so a new one is created and loaded with m_request right
	/// away for the next call.
	/// </summary>
	public void FullShowAD()
	{
		m_interstitial.Show ();
		RequestAdvertisement ();
	}

	private void RequestAdvertisement()
	{
		m_interstitial.Destroy ();
		CreateInterstitial ();

	}

	/// <summary>
	/// Both ads are destroyed here, so BannerShow and FullShowAD must not be called afterwards.
	/// </summary>
	public void CloseAdmob()
	{
		BannerHide ();
		
		m_interstitial.Destroy ();
		m_bannerView.Destroy ();
	}
}
