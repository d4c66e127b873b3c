/*
 * Ends the level as a success when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class FinalDestination : MonoBehaviour {

	public GameOverScript gameOverScript;
	public GameObject destinationStay_Object;
	public GameObject finalDestinationCamera;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			// Hides the collider's grandparent, so the player collider must sit two levels below
			// the object to be hidden.
			other.transform.parent.parent.gameObject.SetActive (false);
			GameConstants.isLevelComplete = true;
			gameOverScript.MissionSuccessful ();
			destinationStay_Object.SetActive (true);
			// Moves the camera 4 units along x and back, 5 seconds each way, with no end.
			iTween.MoveTo(finalDestinationCamera, iTween.Hash( "x", finalDestinationCamera.transform.position.x+4f, "time",5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
		}
	}
}
