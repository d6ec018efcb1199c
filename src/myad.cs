/*
 * Checks integer flags in PlayerPrefs on every frame, makes one AdsManager call for each flag that
 * is set, then resets that flag so each request is handled only once.
 */
using UnityEngine;

public class myad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // GetInt returns 0 for a missing key, so the banner is hidden on the first frame. After
        // that the else branch runs on every frame and hides the banner whenever "banner" is 1.
        if (PlayerPrefs.GetInt("bannerHide") == 0)
        {
            AdsManager.Instance.HideBannner();
            PlayerPrefs.SetInt("bannerHide", 1);
        }
        else
        {
            if (PlayerPrefs.GetInt("banner") == 1)
            {
                AdsManager.Instance.HideBannner();
            }

            PlayerPrefs.SetInt("banner", 0);
        }
    
        // This flag uses the opposite sense: 0 asks for the interstitial, and setting it to 1
        // keeps it from showing again.
        if (PlayerPrefs.GetInt("ad") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
            PlayerPrefs.SetInt("ad", 1);
        }

        // These flags ask for an ad with 1 and are reset to 0.
        if (PlayerPrefs.GetInt("pause") == 1)
        {

         AdsManager.Instance.ShowHeyzapp();
            PlayerPrefs.SetInt("pause", 0);

        }

        if (PlayerPrefs.GetInt("fail") == 1)
        {
         AdsManager.Instance.ShowInterstitial();
            PlayerPrefs.SetInt("fail", 0);

        }
        if (PlayerPrefs.GetInt("complete") == 1)
        {
         AdsManager.Instance.ShowInterstitial();
            PlayerPrefs.SetInt("complete", 0);
         
        }
        if (PlayerPrefs.GetInt("unity") == 1)
        {
            AdsManager.Instance.ShowUnityadd();
            PlayerPrefs.SetInt("unity", 0);

        }
       
    
    }
}
