// Stand-in for the Google Play sign-in and leaderboard plug-in: each call only logs what it was asked.
using UnityEngine;

public class GooglePlugin : MonoBehaviour
{
	public void SignIn() => Debug.Log("GooglePlugin.SignIn");

	public void SubmitScore(int score) => Debug.Log("GooglePlugin.SubmitScore " + score);
}
