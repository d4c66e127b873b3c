/*
 * Holds one inspector-set integer and has no behaviour of its own.
 */
using UnityEngine;

public class ClockTimer : MonoBehaviour {
	
	public int newTimeToUpdate;
	
}
