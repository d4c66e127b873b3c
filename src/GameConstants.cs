/*
 * Holds static game state shared across scenes, since statics survive scene loads; the scene
 * scripts' buttons reset these flags before loading.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {

	public static bool isGameStart;
	public static bool isGameOver;
	public static bool isGamePause;
	public static bool isLevelComplete; 
	public static bool isTimeUp;
	public static int totalMedalCollected;
    public static int LevelNo = 1;
	public static bool goToHome = true;
	public static int rankNo = 1;
	public static bool goToMainMenu;
}
