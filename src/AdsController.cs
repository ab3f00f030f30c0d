/*
 * Front for ads, sharing and rating: each method forwards to UnityAndroidPlugin only on Android
 * and does nothing native elsewhere. Awake sets the static Instance that ButtonRate and
 * ButtonShare call, then at once asks for a full-screen ad followed by a banner.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {

    public static AdsController Instance;

   
  
    void Awake()
    {
        // Instance is overwritten unconditionally, so the last controller to wake is the one used.
        Instance = this;
        ShowFull();
        ShowBanner();
        
    }
	public void Update () {
	
	}

	public void ShowBanner()
	{
		print ("Show banner");



        if(Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.ShowBanner();
        }
	}

    public void HideBanner()
    {

        print("Hide banner");


        if (Application.platform == RuntimePlatform.Android)

        {
            UnityAndroidPlugin.Instance.HideBanner();
        }
    }

	public void ShowFull()
	{

		print ("Show full");



        if(Application.platform == RuntimePlatform.Android)
        {

            UnityAndroidPlugin.Instance.ShowFull();
        }
	}


    public void ShareLink()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.CallShareApp();
        }
    }


    public void Rate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.RateApp();
        }
    }



}
