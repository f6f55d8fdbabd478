using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class UDServices : MonoBehaviour {

	[Header("Unity Ads ID")]
	public	string	UnityVideoAdsID;
	public	bool	IsVideoAdTestMode;
	// Inapp:
	[Header("InApps Purchases")]
	public	string	Base64Key;
	public	string[]ProductsIAPs;
	// AdMob:
	[Header("Google Mobile Ads")]
	public	string	BannerID;
	public	string	InterstitialID;
	// Others:
	static	public	GoogleMobileAdBanner	Banner;											// AdMob banner
	[HideInInspector]
	static	public	GameObject		IAPcallbackGO;									// Game Object IAP callback (for animation)

	//======================================================
	// Mono callback's
	// Start
	public	void Start  () {
		// Keeps this object across scene loads. Each new instance's Start subscribes the static
		// handlers again.
		DontDestroyOnLoad(gameObject);
		AndroidGoogleAnalytics.Instance.StartTracking();								
		AndroidGoogleAnalytics.Instance.SetTrackerID("UA-00000000-0");	// Initialize Google Analytics
		
		Advertisement.Initialize(UnityVideoAdsID, IsVideoAdTestMode);				// Initialize Unity Video Ads
		
		// Initialize InApps Purchases module
		AndroidNativeSettings.Instance.base64EncodedPublicKey = Base64Key;				// For InApps Purchases
		// Init() at the end of Start calls Connect, so this loop has to stay before that call. An
		// empty array registers no products.
		for	(int i=0; i<ProductsIAPs.Length; i++)
			AndroidInAppPurchaseManager.Client.AddProduct(ProductsIAPs[i]);			// Create IAPs | Must be called befor connectin
		
		AndroidInAppPurchaseManager.ActionProductPurchased	+= OnProductPurchased;	// call back on purchases done
		AndroidInAppPurchaseManager.ActionProductConsumed	+= OnProductConsumed;	// call back on consume done
		
		// Subscribed before Init() opens the connection so the result is not missed. The handler
		// removes itself, so only the first setup result is handled.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished+= OnBillingConnected;// check if connection was succsesful
		GooglePlayConnection.ActionConnectionResultReceived+= ActionConnectionResultReceived;
		
		// Google Mobile Ads module:
		AndroidAdMobController.Instance.Init (BannerID, InterstitialID);				// Initialize AdMob
		
		// Initialize Game Services
		Init();
	}
	
	public void Init() {
		AndroidInAppPurchaseManager.Client.Connect();	
		// ShowBanner and HideBanner dereference Banner, so they must not be called before Start
		// has run Init.
		Banner					= AndroidAdMobController.Instance.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.BANNER);
		// Keeps the banner hidden after loading until ShowBanner is called.
		Banner.ShowOnLoad		= false;

		AndroidAdMobController.Instance.LoadInterstitialAd();								// load interstitial

		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);	// cache Interstitial without location	
	}

	//------------------------------------------------------
	// Google Analytics
	static public	void	TrackGAEvent(string category, string action, string label) {
		AndroidGoogleAnalytics.Instance.SendEvent(category, action, label);
	}

	//------------------------------------------------------
	// Unity Video Ad | returns whether it is shown; its result comes later, to onResult
	static public	bool	ShowUnityVideoAd(System.Action<ShowResult> onResult = null) {
		
		bool	state	= false;
		
		if (Advertisement.IsReady ()) {

			// A true return only means the ad was requested. onResult may be null, and when given
			// it fires later with the outcome.
			Advertisement.Show("rewardedVideoZone", new ShowOptions {
				resultCallback = result => {
					if (onResult != null) onResult(result);
				}
			});
			state	= true;
		} else {
			state = false;
		}
		return	state;
	}

	//------------------------------------------------------
	// InApp's callbacks | On billing connected
	static private void OnBillingConnected(BillingResult result) {
		//unsubscrite from event
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		//if results is succsesful
		if(result.IsSuccess) {
			//Store connection was Successful
			//Now we can Render our products);
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			//Every time you perform RetrieveProducDetails() request AndroidInAppPurchaseManager.ActionRetrieveProducsFinished will be dispatched
			//it also will be dispatched  is automaticly, when succsesful purchase change was happen
		} else {
			Debug.Log("Connection failed");
		}
	}
	
	//------------------------------------------------------
	// InApps Purchases | On retrieve products finised
	static private void OnRetrieveProductsFinised(BillingResult result) {
		//unsubscrite from event
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if(result.IsSuccess) {
			// Runs only after a successful retrieval. Owning this SKU marks levels 1 through 50
			// unlocked, with their unlock animation marked as shown.
			if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("com.peltavia.unlockall")) {			//Check to see if your user purchased the unlock
				for (int i = 1; i <= 50; i++) {
					GameConstants.SetLevelUnlocked(i, true);
					GameConstants.SetLevelUnlockAnimShown(i, true);
					GameConstants.IsDealPurchased = true;
				}
			}
		}
	}
	
	//------------------------------------------------------
	// Get Price
	static public	float	GetProductPrice(string sku) {
		return 	AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(sku).Price;
	}
	
	//------------------------------------------------------
	// Purchase product
	static public	void	PurchaseProduct(string sku) {
		AndroidInAppPurchaseManager.Client.Purchase(sku);
	}
	
	//------------------------------------------------------
	// Consume item
	static public	void	ConsumeProduct(string sku) {
		AndroidInAppPurchaseManager.Client.Consume(sku);
	}
	
	//------------------------------------------------------
	// Products purchased
	static private void OnProductPurchased(BillingResult result) {
		if(result.IsSuccess) {
			// SendMessage requires a receiver by default, so a script on the main camera must
			// define PurchaseSuccessful and PurchaseFailed taking the SKU string.
			Camera.main.SendMessage("PurchaseSuccessful", result.Purchase.SKU);
		} else {
			Camera.main.SendMessage("PurchaseFailed", result.Purchase.SKU);
		}
	}
	
	//------------------------------------------------------
	// IsProductPurchased
	static public	bool	IsProductPurchased(string sku) {
		return AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(sku);
	}
	
	//------------------------------------------------------
	// Product Consumed
	static private void OnProductConsumed(BillingResult result) {
		// IAPcallbackGO is one-shot. The caller sets it before ConsumeProduct and it is cleared
		// after one result, so a result arriving while it is null is dropped, and only one consume
		// can be tracked at a time.
		if(IAPcallbackGO == null) return;
		if(result.IsSuccess) {
			IAPcallbackGO.SendMessage("ConsumeSuccessful", result.Purchase.SKU);
		} else {
			IAPcallbackGO.SendMessage("ConsumeFailed", result.Purchase.SKU);
		}
		IAPcallbackGO	= null;
	}

	//------------------------------------------------------
	// Google Play!
	static public void GPSSignIn () {
		GooglePlayConnection.Instance.Connect();
	}

	/// <summary>
	/// An instance method on a static event, so the event keeps this component referenced.
	/// </summary>
	void ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			Debug.Log ("Connected!");
		} else {
			Debug.Log("Cnnection failed with code: " + result.code);
		}
	}

	//------------------------------------------------------
	// Achievements & Leaderboard
	// GPS : Is connected	
	static public bool	IsGPSConnected () {
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			return	true;
		} else {
			return	false;
		}
	}
	
	// GPS : Show Achivements
	static public	void	ShowAchievementUI() {
		GooglePlayManager.Instance.ShowAchievementsUI();
	}
	
	// GPS : Show Leaderboards
	static public	void	ShowLeaderboardUI() {
		GooglePlayManager.Instance.ShowLeaderBoardsUI();
	}
	
	// GPS: Unlock Achivement
	static public	void	UnlockAchievement (string name) {
		GooglePlayManager.Instance.UnlockAchievement (name);
	}
	
	// GPS: Submit Leaderboard Score
	static public	void	SubmitLeaderboardScore (int Score) {
		GooglePlayManager.Instance.SubmitScoreById ("YOUR_LEADERBOARD_ID", Score);
	}
	
	// GMA : Show AdMob banner
	static public	void	ShowBanner () {
		Banner.Show();
	}
	
	// GMA: Hide AdMob banner
	static public	void	HideBanner () {
		Banner.Hide();
	}
	
	public static void ShowInterstitial() {
		// Integer Random.Range excludes the upper bound, giving 1 to 9. Only 1 and 2 pass, so
		// about 2 calls in 9 (22%) try the Unity video first. Otherwise, or when it is not ready,
		// the AdMob interstitial is shown.
		if (Random.Range(1,10) < 3) {
			if (Advertisement.IsReady()) {
				Advertisement.Show();
				TrackGAEvent("Watched video ", "", "");
			}
			else
				AndroidAdMobController.Instance.ShowInterstitialAd();	
		} else {
			AndroidAdMobController.Instance.ShowInterstitialAd();
		}
	}
}
