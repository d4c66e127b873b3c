/*
 * Lets the player pick an area (forest, desert or snow) and stores it under "newmission", which
 * LevelSelectionScript reads when it is enabled. It also shows total cash and a rank badge, and
 * moves between the main menu and level selection panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSelectionScript : MonoBehaviour
{

    public Camera mainMenu_Camera;
    public GameObject mainMenu_UI;
    public GameObject missionSelection_UI;
    public GameObject levelSelection_UI;
    private int currentUnlock_level;
    public Sprite[] rankSprite;
    public Image rankImage;
    public Text totalCash;
    public AudioSource audionSource;
    // Use this for initialization
    void Awake(){
        currentUnlock_level= PlayerPrefs.GetInt ("unlocklevel");
    }
    void Start ()
    {
    // Defaults the area to forest on first Start, so pressing Next without a pick still opens
    // forest levels.
    PlayerPrefs.SetString("newmission","forest");
       totalCash.text=PlayerPrefs.GetInt("pricemoney").ToString();
        NewRankUpdate();
        GoogleAnalyticsV4.getInstance().LogScreen("Mission Selection");
    }
    
    /// <summary>
    /// Same pairing as in LevelSelectionScript: unlock level 1–2 gives rankSprite[0], up to 9–10
    /// giving [4]. Values outside 1–10 leave the sprite unchanged.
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
    
    //On ClickEvent
    public void MissionPressButton_Onclick(string mission){
        audionSource.Play();
        // Any other string is ignored and the previously stored area stays.
        switch(mission){
            case "forest":
                PlayerPrefs.SetString("newmission","forest");
                Debug.Log("forest is pressed");
                break;
            case "desert":
                PlayerPrefs.SetString("newmission","desert");
                Debug.Log("desert is pressed");
                break;
            case "snow":
                PlayerPrefs.SetString("newmission","snow");
                Debug.Log("snow is pressed");
                break;
         }
    }
    public void NextButton_OnClick(){
        audionSource.Play();
        // Activating the level panel triggers its OnEnable, which reads the area just stored.
        levelSelection_UI.SetActive(true);
        missionSelection_UI.SetActive(false);
    }
    public void BackButton_OnClick(){
        audionSource.Play();
        // Reverses MainMenuScript.Next_Button_OnClick by turning the camera and that script back
        // on, which restores its Escape handling.
        mainMenu_Camera.enabled=true;
        mainMenu_UI.SetActive(true);
        missionSelection_UI.SetActive(false);
        mainMenu_Camera.transform.GetComponent<MainMenuScript>().enabled=true;
    }
}
