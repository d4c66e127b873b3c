/*
 * Holds three static tables of ten per-level targets: kills, cars to destroy and boats to destroy.
 */
using UnityEngine;

public class LevelConstans : MonoBehaviour {

	public static int[] totalKills = new int[] {3, 4, 2, 2, 1, 3, 5, 0, 1, 5};
	public static int[] totalCarToDestroy = new int[] {0, 1, 2, 0, 3, 0, 2, 5, 0, 2};
	public static int[] totalBoatToDestroy = new int[] {0, 0, 0, 0, 0, 4, 0, 0, 0, 4};

}
