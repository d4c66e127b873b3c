/*
 * Runs the start menu: it sets up banner and interstitial ads, seeds the starting cash, and swaps
 * between this menu and mission selection. The swap toggles the menu camera, the UI roots and this
 * component itself. The selection screens enable or disable this component, which switches its
 * Escape handler on or off.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    public Camera mainMenu_Camera;
    public GameObject missionSelection_UI;
    public GameObject MM_UI;
    public GameObject ExitDialogue;
    public GameObject removeads_Button;
    public AudioSource audionSource;
    public GooglePlugin googlePlugin;
    // Use this for initialization
    void Awake(){
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.bottom);
       MoPubAds.showBanner();          
       MoPubAds.loadAd(MoPubAds._interstitialOnStartId); 
        // First launch only: starting cash of 500, which the selection screens later show from
        // "pricemoney".
        if(!PlayerPrefs.HasKey("pricemoney")){
            PlayerPrefs.SetInt("pricemoney",500);
        }
    }
    void Start ()
	{	
          ExitDialogue.SetActive(false);
          // When GameConstants.goToHome is false, the menu is skipped and mission selection opens
          // directly.
          if(!GameConstants.goToHome){
             mainMenu_Camera.enabled=false;
             missionSelection_UI.SetActive(true);
             MM_UI.SetActive(false);
        	 mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled=false;
        }
        // A stored 1 under the remove-ads key hides the purchase button.
        if(PlayerPrefs.GetInt(MoPubAds._RemoveAdString,0)==1){
            removeads_Button.SetActive(false);
        }
        googlePlugin.SignIn();
        GoogleAnalyticsV4.getInstance().LogScreen("Main Menu");
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            audionSource.Play();
           // Escape shows the preloaded interstitial before the exit confirmation.
           MoPubAds.showAd(MoPubAds._interstitialOnStartId); 
            ExitDialogue.SetActive(true);
        }
    }
    void UnlockAllLevel(){
                 for (int i = 1; i < 5; i++)

            {
                PlayerPrefs.SetInt("m_forest" + i, 1);
                PlayerPrefs.SetInt("m_desert" + i, 1);
                PlayerPrefs.SetInt("m_snow" + i, 1);
            }
    }
   public void Next_Button_OnClick(){
        audionSource.Play();
        mainMenu_Camera.enabled=false;
        missionSelection_UI.SetActive(true);
        MM_UI.SetActive(false);
        // Disabling this component stops its Update, so Escape no longer opens the exit dialog
        // while mission selection is up.
        mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled=false;
        MoPubAds.showAd(MoPubAds._interstitialOnStartId); 
    }
    public void MoreApps_Button_OnClick(){
        audionSource.Play();
        AGameUtils.moreAppsLink();
    }
    public void Exit_No_OnClick(){
        audionSource.Play();
        ExitDialogue.SetActive(false);
    }
    public void Exit_Yes_OnClick(){
        audionSource.Play();
        Application.Quit();
    }
}
