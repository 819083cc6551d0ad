using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class ShowAdmob : MonoBehaviour
{

    public static BannerView bannerView;
    public static InterstitialAd interstitial;
    public static string currentScene;
    public string scenename;
    public static int count = 1;
    public static string AdidsForBannerAndroid = "YOUR_ADMOB_BANNER_ID_ANDROID";
    public static string AdidsForInterstitialAndroid = "YOUR_ADMOB_INTERSTITIAL_ID_ANDROID";
    public static string AppidsForchartboostAndroid = "YOUR_CHARTBOOST_APP_ID_ANDROID";
    public static string AppSignatureForchartboostAndroid = "YOUR_CHARTBOOST_APP_SIGNATURE_ANDROID";
    public static string AdIdsForUnityAndroid = "YOUR_UNITY_ADS_GAME_ID_ANDROID";


    public static string AdidsForBannerIOS = "YOUR_ADMOB_BANNER_ID_IOS";
    public static string AdidsForInterstitialIOS = "YOUR_ADMOB_INTERSTITIAL_ID_IOS";
    public static string AppidsForchartboostIOS = "";
    public static string AppSignatureForchartboostIOS = "";
    public static string AdIdsForUnityIOS = "YOUR_UNITY_ADS_GAME_ID_IOS";


    void Start()
    {
        currentScene = scenename;
        string AdIdsForUnity = AdIdsForUnityAndroid;
#if UNITY_IPHONE
        AdIdsForUnity = AdIdsForUnityIOS;
#endif
        Advertisement.Initialize(AdIdsForUnity);

    }


    void Update()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            { // case scene back button
                currentScene = "quit";
                showCharboostInterstitial();

            }
        }
    }

    public static void InitializeAllAds()
    {

        ShowAdmobBanner();
        RequestInterstitial();
        ChartboostSDK.Chartboost.setAutoCacheAds(true);
    }


    public static void InitializeUnityAd()
    {
        string AdIdsForUnity = AdIdsForUnityAndroid;

#if UNITY_IPHONE
 AdIdsForUnity = AdIdsForUnityIOS;
#endif

        Advertisement.Initialize(AdIdsForUnity, true);
    }
    public static void ShowUnityAd()
    {

        if (Advertisement.IsReady())
        {
            Debug.Log("UnityAdShowing");
            Advertisement.Show();
            InitializeUnityAd();

        }
        else
        {
            Debug.Log("unity ad is not ready now");
        }
    }
    public static void showCharboostInterstitial()
    {
        ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
        ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
        ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
        ChartboostSDK.Chartboost.setAutoCacheAds(true);
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }

    static void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {
        ShowAdmobInterstitial();
    }

    static void didCloseInterstitial(ChartboostSDK.CBLocation location)
    {
        if (currentScene.Equals("main"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
        }
        else if (currentScene.Equals("mid"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameScreen);
        }
        else if (currentScene.Equals("last"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
        }
        else if (currentScene.Equals("quit"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Quit);
        }
    }

    static void didCacheInterstitial(ChartboostSDK.CBLocation location)
    {
    }

    static void didClickInterstitial(ChartboostSDK.CBLocation location)
    {
        if (currentScene.Equals("main"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
        }
        else if (currentScene.Equals("mid"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameScreen);
        }
        else if (currentScene.Equals("last"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
        }
        else if (currentScene.Equals("quit"))
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Quit);
        }
 

    }




    public static void HideBanner()
    {

        bannerView.Hide();
    }


   
    static public void ShowAdmobBanner()
    {
        string AdidsForBanner = AdidsForBannerAndroid;
#if UNITY_IPHONE
        AdidsForBanner = AdidsForBannerIOS;
#endif

        // Create a smart banner at the top left of the screen.
        bannerView = new BannerView(AdidsForBanner, AdSize.SmartBanner, AdPosition.TopLeft);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public static void RequestInterstitial()
    {
        string AdidsForInterstitial = AdidsForInterstitialAndroid;
#if UNITY_IPHONE
        AdidsForInterstitial = AdidsForInterstitialIOS;
#endif

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(AdidsForInterstitial);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
       
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

    }

    public static void ShowAdmobInterstitial()
    {
        Debug.Log("in showadmob");
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            string AdidsForInterstitial = AdidsForInterstitialAndroid;
#if UNITY_IPHONE
            AdidsForInterstitial = AdidsForInterstitialIOS;
#endif

            interstitial = new InterstitialAd(AdidsForInterstitial);
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
        else
        {
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    static void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

}
