/*
 * Exposes ShowAdmob's static ad calls to UI events. Start sets up the banner, interstitial and
 * Chartboost caching.
 */
using UnityEngine;


//For displaying the Ads.....
public class AdsCallingScript : MonoBehaviour
{
    void Start()
    {

        ShowAdmob.InitializeAllAds();


    }


    void Update()
    {

    }

    public void ShowInterstitial()
    {
        ShowAdmob.ShowAdmobInterstitial();

    }
    public void Showchartboost()
    {

        ShowAdmob.showCharboostInterstitial();

    }
   

    public void showUnityad()
    {
        Debug.Log("Unity ads button click");
        // Plays only if a Unity ad is ready.
        ShowAdmob.ShowUnityAd();
    }
}
