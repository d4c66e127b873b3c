/*
 * Runs the level picker for one area (forest, desert or snow), which earlier screens store under
 * the "newmission" preference. Each time the panel is enabled, it shows that area's mission group
 * and resets the choice to level 1. It also marks level 1 of every area as unlocked. The button
 * handlers read per-level unlock flags from PlayerPrefs and keep the chosen level under
 * "mission_level". On Select, that choice is turned into a global level number, a dot animation
 * plays, and the gameplay scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
public class LevelSelectionScript : MonoBehaviour
{
    private AsyncOperation asyn;
    public Camera mainMenu_Camera;
    public GameObject LS_UI;
    public GameObject MissionSelection_UI;
    public Text totalCash;
    public GameObject lockedDialog;
    public GameObject lockImage;
    public Sprite[] forest_level_images;
    public Sprite[] desert_level_images;
    public Sprite[] snow_level_images;
    public AudioSource audionSource;
    public GameObject Loading;
    public GameObject[] loadingDots;
    /// <summary>
    /// Read once in Awake from "unlocklevel" and used only to pick the rank badge.
    /// </summary>
    private int currentUnlock_level;
    public Sprite[] rankSprite;
    public Image rankImage;
    private int currentSelectedLevel;
    public MainMenuScript mainMenuScript;
    public GameObject forestMission;
    public GameObject desertMission;
    public GameObject snowMission;
    public Image currentLevelImage;
    /// <summary>
    /// Set by LevelNumber_Selected and cleared by InitialValue. Select_Button_OnClick uses it to
    /// choose between loading and showing the locked dialog.
    /// </summary>
    bool isLocked;
    /// <summary>
    /// Runs before Start on first activation and again every time the panel is re-shown. Coming
    /// back to this screen therefore resets the selection to level 1 of the stored area.
    /// </summary>
    void OnEnable(){
        EnableMissionsLevel();
    }
    // Use this for initialization
    void Awake(){
        currentUnlock_level= PlayerPrefs.GetInt ("unlocklevel");
        currentSelectedLevel=currentUnlock_level;
        Debug.Log(currentSelectedLevel);
    }
    void Start ()
    {
	    lockedDialog.SetActive(false);
        totalCash.text=PlayerPrefs.GetInt("pricemoney").ToString();
        NewRankUpdate();
        GoogleAnalyticsV4.getInstance().LogScreen("Level Selection");
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Back_Button_OnClick();
        }
    }
    /// <summary>
    /// Unlocks the first level of all three areas unless a value is already set, then selects level
    /// 1 of the current area. A stored 1 means unlocked; a missing key or 0 means locked.
    /// </summary>
    void InitialValue(){
        
        if(PlayerPrefs.GetInt("m_forest1",0) == 0){
            PlayerPrefs.SetInt("m_forest1",1);
        }
         if(PlayerPrefs.GetInt("m_desert1",0) == 0){
            PlayerPrefs.SetInt("m_desert1",1);
        }
         if(PlayerPrefs.GetInt("m_snow1",0) == 0){
            PlayerPrefs.SetInt("m_snow1",1);
        }
        PlayerPrefs.SetInt("mission_level",1);
         lockImage.SetActive(false);
        isLocked=false;
       
    }
   
    /// <summary>
    /// Maps the unlock level to a badge in pairs: 1–2 gives rankSprite[0], 3–4 gives [1], and so on
    /// up to 9–10 giving [4]. A value of 0 (no stored key) or above 10 leaves the sprite as it was.
    /// rankSprite needs at least five entries.
    /// </summary>
    void NewRankUpdate(){
        if (currentUnlock_level >= 1 && currentUnlock_level <= 2)
        {
            rankImage.sprite = rankSprite[0];
        }
        if (currentUnlock_level >= 3 && currentUnlock_level <= 4)
        {
            rankImage.sprite = rankSprite[1];
        }
        if (currentUnlock_level >= 5 && currentUnlock_level <= 6)
        {
            rankImage.sprite = rankSprite[2];
        }
        if (currentUnlock_level >= 7 && currentUnlock_level <= 8)
        {
            rankImage.sprite = rankSprite[3];
        }
        if (currentUnlock_level >= 9 && currentUnlock_level <= 10)
        {
            rankImage.sprite = rankSprite[4];
        }
    }
    /// <summary>
    /// Only one area group is active at a time. A "newmission" value other than the three names
    /// changes nothing, including the selection.
    /// </summary>
    public void EnableMissionsLevel(){
        Debug.Log("new Mission: "+PlayerPrefs.GetString("newmission"));
        if(PlayerPrefs.GetString("newmission")=="forest"){
            forestMission.SetActive(true);
            desertMission.SetActive(false);
            snowMission.SetActive(false);
            SetLevelImage();
            InitialValue();
        }
         if(PlayerPrefs.GetString("newmission")=="desert"){
            forestMission.SetActive(false);
            desertMission.SetActive(true);
            snowMission.SetActive(false);
            SetLevelImage();
            InitialValue();
        }
         if(PlayerPrefs.GetString("newmission")=="snow"){
            forestMission.SetActive(false);
            desertMission.SetActive(false);
            snowMission.SetActive(true);
            SetLevelImage();
            InitialValue();
        }
    }
    public void SetLevelImage(){
        if(PlayerPrefs.GetString("newmission")=="forest"){
           currentLevelImage.sprite=forest_level_images[0];
        }
        if(PlayerPrefs.GetString("newmission")=="desert"){
           currentLevelImage.sprite=desert_level_images[0];
        }
        if(PlayerPrefs.GetString("newmission")=="snow"){
          currentLevelImage.sprite=snow_level_images[0];
        }
    }
    /// <summary>
    /// Turns on five dots one second apart, about four seconds in all, then starts the async load
    /// of the "GamePlay" scene. loadingDots must hold at least five objects.
    /// </summary>
    IEnumerator LoadingAnimation(){
        Loading.SetActive(true);
        loadingDots[0].SetActive(true);
        yield return new WaitForSeconds(1f);
        loadingDots[1].SetActive(true);
        yield return new WaitForSeconds(1f);
        loadingDots[2].SetActive(true);
        yield return new WaitForSeconds(1f);
        loadingDots[3].SetActive(true);
        yield return new WaitForSeconds(1f);
        loadingDots[4].SetActive(true);
        SceneManager.LoadSceneAsync ("GamePlay");
    }
    public void Select_Button_OnClick()
    {
        // Stays 0 only if the stored area is unrecognised. Otherwise an area offset turns the
        // mission number within the area into a global level number.
        int LevelNo=0;
        audionSource.Play();
        if(!isLocked){
            if(PlayerPrefs.GetString("newmission")=="forest"){
                LevelNo=PlayerPrefs.GetInt("mission_level");
                GameConstants.LevelNo=LevelNo;
                Debug.Log("mission Level: "+GameConstants.LevelNo);
            }
            if(PlayerPrefs.GetString("newmission")=="desert"){
                // Desert levels follow the three forest levels, so desert mission 2 becomes level
                // 5.
                LevelNo=PlayerPrefs.GetInt("mission_level")+3;
                GameConstants.LevelNo=LevelNo;
                Debug.Log("mission Level: "+GameConstants.LevelNo);
            }
            if(PlayerPrefs.GetString("newmission")=="snow"){
                // Snow adds 6, so snow mission 1 becomes level 7.
                LevelNo=PlayerPrefs.GetInt("mission_level")+6;
                GameConstants.LevelNo=LevelNo;
                Debug.Log("mission Level: "+GameConstants.LevelNo);
            }
            StartCoroutine(LoadingAnimation());
        }
        else{
            // A locked pick opens the dialog that Ok_Button_OnClick closes.
            lockedDialog.SetActive(true);
        }
    }
    /// <summary>
    /// Also reached through Escape in Update. Turns off the main-menu camera and its
    /// MainMenuScript, so that script's Escape exit dialog stays inactive while mission selection
    /// is shown.
    /// </summary>
    public void Back_Button_OnClick()
    {   
        audionSource.Play();
        mainMenu_Camera.enabled=false;
        MissionSelection_UI.SetActive(true);
        LS_UI.SetActive(false);
        mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled=false;
    }

    public void Ok_Button_OnClick()
    {
        audionSource.Play();
        lockedDialog.SetActive(false);
    }

    /// <summary>
    /// pressedButton is 1-based: button 2 shows images[1] and checks the flag "m_forest2" (or the
    /// desert/snow key).
    /// </summary>
    public void LevelNumber_Selected(int pressedButton)
    {
        audionSource.Play();
        if(PlayerPrefs.GetString("newmission")=="forest"){
        currentLevelImage.sprite=forest_level_images[(pressedButton-1)];
        // Only an unlocked level overwrites mission_level. A locked press keeps the previous value
        // but sets isLocked, so Select refuses to load it.
        if(PlayerPrefs.GetInt("m_forest"+pressedButton,0) == 1){
            PlayerPrefs.SetInt("mission_level",pressedButton);
            lockImage.SetActive(false);
            isLocked=false;
         }
        else{
            isLocked=true;
            lockImage.SetActive(true);
        }
        }
        
        else if(PlayerPrefs.GetString("newmission")=="desert"){
        currentLevelImage.sprite=desert_level_images[(pressedButton-1)]; 
        if(PlayerPrefs.GetInt("m_desert"+pressedButton,0) == 1){
            PlayerPrefs.SetInt("mission_level",pressedButton);
            lockImage.SetActive(false);
            isLocked=false;
        }
        else{
            lockImage.SetActive(true);
            isLocked=true;
        }      }
        else if(PlayerPrefs.GetString("newmission")=="snow"){
        currentLevelImage.sprite=snow_level_images[(pressedButton-1)];   
         if(PlayerPrefs.GetInt("m_snow"+pressedButton,0) == 1){
            PlayerPrefs.SetInt("mission_level",pressedButton);
            lockImage.SetActive(false);
            isLocked=false;
        }
        else{
            isLocked=true;
            lockImage.SetActive(true);
        }
      }
    }
}
