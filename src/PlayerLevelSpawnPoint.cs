/*
 * Moves the player model to the current level's spawn point at scene start, copying its position
 * and Euler angles.
 */
using UnityEngine;

public class PlayerLevelSpawnPoint : MonoBehaviour {
	public GameObject[] spawnPoints;
	public GameObject playerModel;
	private int newLevel_Number;
	// Use this for initialization
	void Start () {
        newLevel_Number = GameConstants.LevelNo;
        SetPlayer_NewPosition();
    }

	void SetPlayer_NewPosition()
    {
        // LevelNo is 1-based: level 3 uses spawnPoints[2].
        playerModel.transform.position = spawnPoints[newLevel_Number - 1].transform.position;
        playerModel.transform.eulerAngles = spawnPoints[newLevel_Number - 1].transform.eulerAngles;
    }
}
