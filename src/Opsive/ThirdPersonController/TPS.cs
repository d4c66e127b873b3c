/*
 * Handles the player's pickups, goal and mud contact, gated by the static flags in GameConstants.
 * Tagged triggers count medals, add collected seconds to the level countdown through
 * TimeCounterGame.UpdateTime, or stop the character controller's abilities. Staying inside the
 * "complete" trigger finishes the level once. Touching "mud" sets a flag that Update turns into a
 * filling bar which, when full, sets isGameOver and asks GameOverScript to fail the mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

namespace Opsive.ThirdPersonController
{
public class TPS : MonoBehaviour
{
    public ButtonsHintScript buttonHint_Script;
    public GameOverScript gameOverScript;
    public GameObject tpsCamera;
    public GameObject tps_Player;
    public GameObject tps_UI;
    public GameObject action_Button;
    public AudioSource buttonClick_Sound;
    public AudioSource medalCollect_Sound;
    public AudioSource TimerCollect_Sound;
    public Text medalCount_Text;
    public Text medalCollect_Text;
    public Text timeCollect_Text;
    /// <summary>
    /// Local count shown in medalCount_Text; the pop-up shows the static
    /// GameConstants.totalMedalCollected instead, which this class only increments.
    /// </summary>
    int medalCount_Int = 0;
    public ParticleSystem medalCollect_Particle;
    public ParticleSystem timeCollect_Particle;
    public TimeCounterGame GameTimer;
    private bool startMuding;
    /// <summary>
    /// Fill level of mudBar, grown in Update while startMuding is set; leaving the mud does not
    /// reset it, so time spent in mud adds up across contacts.
    /// </summary>
    private float mudStayAmount;
    public Image mudBar;
    public GameObject Mud_Image;
    RigidbodyCharacterController rcc;


    #region Start
    void Start()
    {
        if (action_Button != null)
            action_Button.GetComponent<Image>().enabled = false;

        else
            Debug.LogError("action button is not assigned");

        if (medalCount_Text != null)
        {
            medalCount_Text.text = medalCount_Int.ToString();
        }
        else
        {
            Debug.LogError("Medal Count Text is not Assign");
        }

        // Cached for the speedreduse trigger, which stops all of the controller's active
        // abilities.
        rcc = this.GetComponent<RigidbodyCharacterController>();
    }

    #endregion

    void Update()
    {
        if(!GameConstants.isGameOver && !GameConstants.isGamePause && !GameConstants.isLevelComplete && (startMuding))
            {
                // At 0.15 per second the bar fills after about 6.7 s of contact; Image.fillAmount
                // is clamped to 0..1, so the equality check below becomes true once the sum
                // reaches 1.
                mudStayAmount += Time.deltaTime * 0.15f;
                mudBar.fillAmount = mudStayAmount;

               if(mudBar.fillAmount == 1)
               {
                    GameConstants.isGameOver = true;
                    gameOverScript.MissionFailed(0.5f);
                    startMuding = false;
               }
            }
    }

    /// <summary>
    /// On collecting medals or clocks
    /// </summary>
    /// <param name="other"></param>
    #region Box_ CollectableMedal
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "medal")
        {
            medalCount_Int++;
            medalCount_Text.text = medalCount_Int.ToString();
            medalCollect_Sound.Play();
            medalCollect_Particle.Play();
            GameConstants.totalMedalCollected++;
			medalCollect_Text.gameObject.SetActive(true);
			medalCollect_Text.text = GameConstants.totalMedalCollected.ToString();
			medalCollect_Text.GetComponent<Animation>().Play ();
			StartCoroutine (DisableMedal_CollectText ());
			Destroy(other.gameObject, 0.1f);
        }

        if(other.gameObject.tag == "clock")
        {
            // The ClockTimer's newTimeToUpdate is added as seconds to the remaining time, e.g. 10
            // turns 1:29 into 1:39.
            GameTimer.UpdateTime(other.gameObject.GetComponent<ClockTimer>().newTimeToUpdate);
            timeCollect_Text.gameObject.SetActive(true);
            timeCollect_Text.text =  other.gameObject.GetComponent<ClockTimer>().newTimeToUpdate.ToString();
            TimerCollect_Sound.Play();
            timeCollect_Particle.Play();
            timeCollect_Text.GetComponent<Animation>().Play ();
			StartCoroutine (DisableTime_CollectText ());
			Destroy(other.gameObject, 0.1f);
         }
       
        if(other.gameObject.tag =="speedreduse")
        {
            // And trying to stop all active abilities.
            rcc.TryStopAllAbilities();
        }  
    }
    #endregion

    /// <summary>
    /// On touching the goal/finish line
    /// </summary>
    /// <param name="other"> Finish Line Cylinder that comes in contact with the player</param>
    #region GoalRegion
    void OnTriggerStay(Collider other)
    {
        //GoalRegion
        if (!GameConstants.isGameOver && !GameConstants.isGamePause)
        {
            // isLevelComplete is set on the first frame inside the goal, so the success coroutine
            // starts only once even though OnTriggerStay fires every physics step.
            if (!GameConstants.isLevelComplete)
            {
                if (other.gameObject.tag == "complete")
                {
                    GameConstants.isLevelComplete = true;
                    StartCoroutine(gameOverScript.Calling_MissionSuccessful());
                    // Deactivating the goal also ends further stay callbacks from it.
                    other.gameObject.SetActive(false);
                }

            }
        }
    }
    #endregion

    #region Exit_From_Complete
    void OnTriggerExit(Collider other)
    {
    }
    #endregion

    #region To disable script stop in collision of objects
    IEnumerator EnableAnimatiorScript()
    {
        yield return new WaitForSeconds(0.1f);
        this.GetComponent<AnimatorMonitor>().enabled = true;
    }
    #endregion
    

    void OnCollisionStay(Collision other)
    {
        // Runs every physics step while touching mud; OnCollisionExit clears the flag and hides
        // the overlay but leaves mudStayAmount as it is.
        if(!GameConstants.isGameOver && other.gameObject.tag == "mud")
        {
            startMuding = true;
            Mud_Image.SetActive(true);
        }
    }

    void OnCollisionExit(Collision other)
    {
        if(other.gameObject.tag == "mud")
        {
            startMuding = false;
            Mud_Image.SetActive(false);
        }
    }

	/// <summary>
	/// 0.588 s lets the pop-up animation play before the text is stopped and hidden; the time
	/// pop-up uses the same delay.
	/// </summary>
	IEnumerator DisableMedal_CollectText()
	{
		yield return new WaitForSeconds (0.588f);
		medalCollect_Text.GetComponent<Animation>().Stop ();
		medalCollect_Text.gameObject.SetActive(false);
	}

	IEnumerator DisableTime_CollectText()
	{
		yield return new WaitForSeconds (0.588f);
		timeCollect_Text.GetComponent<Animation>().Stop ();
		timeCollect_Text.gameObject.SetActive(false);
	}
}
}
