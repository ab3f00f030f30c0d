/*
 * Bridges the game to a native Android class through static AndroidJavaClass calls. One instance
 * survives scene loads. On Android, Start passes app info, ad ids, banner type and banner
 * position, then calls Load; the public methods later forward share, rate and ad requests by
 * method name. _android is assigned only in that Start, so callers check the platform first, as
 * AdsController does.
 */
using UnityEngine;
using System.IO;
public class UnityAndroidPlugin : MonoBehaviour {

    public static UnityAndroidPlugin Instance;

    /// <summary>
    /// Both false, and passed as they are to SetPosition and SetBannerType.
    /// </summary>
    private bool IsTop = false;
    private bool IsSmartBanner = false;

    private AndroidJavaClass _android;

    private string appId = "YOUR_APP_ID";
    private string appName = "Dairy Farm";
    private string admobFullId = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    private string admobFullVideo = string.Empty;
    private string IdAdbuddiz = "YOUR_ADBUDDIZ_PUBLISHER_KEY";
    private string PublisherId = "YOUR_SMAATO_PUBLISHER_ID";
    private string AdspaceId = "YOUR_SMAATO_ADSPACE_ID";
    void Awake()
    {
        // The first instance is kept across scenes and later copies destroy themselves, so
        // Instance never changes after it is set.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            // The object is renamed before native setup; AdsClick's single string parameter
            // matches messages that native code sends to a named object.
            gameObject.name = "AlrinexPlugin";
            _android = new AndroidJavaClass("com.alrinex.androidunity.MainActivity");
            // Settings go across before Load, which comes last.
            _android.CallStatic("SetAppInfor", appId, appName);
            _android.CallStatic("SetAdmobInfor", admobBannerId, admobFullId, admobFullVideo);
            _android.CallStatic("SetSmaatoInfor", PublisherId, AdspaceId);
            _android.CallStatic("SetAdBuddizInfor", IdAdbuddiz);
            _android.CallStatic("SetBannerType", IsSmartBanner);
            _android.CallStatic("SetPosition", IsTop);
            _android.CallStatic("Load");




            Debug.Log("OnStart..........................................");
        }




    }


    public void CallShareApp()
    {
        _android.CallStatic("ShareText");
    }


    public void CallShareImage()
    {
        // Both share methods point at Screenshot.png under persistentDataPath, the folder where a
        // relative CaptureScreenshot name is saved on mobile.
        string shotPath = Path.Combine(Application.persistentDataPath, "Screenshot.png");
                
        Application.CaptureScreenshot("Screenshot.png");


        _android.CallStatic("ShareImage", shotPath);
    }

    public void CallShareImageAndText()
    {
        string shotPath = Application.persistentDataPath + "/Screenshot.png";
        Application.CaptureScreenshot("Screenshot.png");

        string emailSubject = "Let's play now, and get something new! http://mp3.zing.vn/bai-hat/Hon-Que-Hien-Thuc/ZW60O0Z0.html";

        string emailBody = "Game hay!";

        _android.CallStatic("ShareImageAndText", emailBody, emailSubject, shotPath);
    }


    public void RateApp()
    {
        _android.CallStatic("RateApp");
    }

    public void ShowFull()
    {
        _android.CallStatic("ShowFullAds");
    }

    public void ShowVideo()
    {
        _android.CallStatic("ShowVideoAds");
    }

    public void ShowBanner()
    {
        _android.CallStatic("ShowBannerAds");
    }

    public void HideBanner()
    {
        _android.CallStatic("HideBannerAds");
    }

    /// <summary>
    /// Only logs the click; the string argument is not used.
    /// </summary>
    public void AdsClick(string str)
    {
        Debug.Log("Ads Clicked");
    }
}
