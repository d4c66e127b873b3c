/*
 * Runs the level countdown, keeping the remaining time only as "m:ss" text plus the split
 * minutesString and secondsString. Start loads the level's time and calls Counter once per second;
 * each tick the GameConstants flags allow lowers the time by one second through MinutesSeconds. At
 * 0:00 the counter stops, sets isGameOver and fails the mission. UpdateTime adds collected seconds
 * through the same decrement.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounterGame : MonoBehaviour
{
    public GameOverScript gameOverScript;
    public Text timeText;
    public string minutesString;
    public string secondsString;
    private string currentMinutes;
    private string currentSeconds;
    private int myMinute;
    // Start is called before the first frame update

    void Start()
    {
        SetLevelTime(GameConstants.LevelNo);
        // The text needs a colon here; these two strings are the working state that every later
        // step parses and rewrites.
        string[] split = timeText.text.Split(':');
        minutesString = split[0];
        secondsString = split[1];

        // A level that starts at 0:00 never counts down, so it never fails on time either.
        if (!timeText.text.Contains("0:00"))
        {
            InvokeRepeating("Counter", 1.0f, 1.0f);
        }
    }

    void Counter()
    {
        if (!GameConstants.isGameOver && !GameConstants.isGamePause && !GameConstants.isLevelComplete)
        {
            if (!(timeText.text.Contains("0:00")))
            {
                MinutesSeconds(minutesString, secondsString);
            }
            else if (timeText.text.Contains("0:00"))   //Gameover 
            {
                // The tick that writes 0:00 and the tick that fails are one second apart.
                CancelInvoke("Counter");
                GameConstants.isGameOver = true;
                gameOverScript.MissionFailed(1.0f);
            }
        }

    }

    void MinutesSeconds(string minutes, string seconds)
    {
        currentMinutes = minutes;

        // A seconds value of "00" wraps, so 1:00 becomes 0:59; otherwise 1:05 becomes 1:04, with 4
        // padded to 04 below.
        if (seconds.Contains("00"))
        {
            seconds = "59";
            minutes = (int.Parse(minutes) - 1).ToString();
            minutesString = minutes;
            secondsString = seconds;
        }
        else
        {
            minutesString = currentMinutes;
            secondsString = (int.Parse(seconds) - 1).ToString();
            currentSeconds = secondsString;
        }


        if (secondsString.Length == 1)
        {
            secondsString = "0" + secondsString;
        }
        timeText.text = (minutesString + ":" + secondsString);
    }

    /// <summary>
    /// Switches on GameConstants.LevelNo; for levels outside 1 to 10, timeText keeps its current
    /// text.
    /// </summary>
    void SetLevelTime(int levelID)
    {
        switch (GameConstants.LevelNo)
        {
            case 1:
                timeText.text = "1:30";
                break;
            case 2:
                timeText.text = "1:40";
                break;
            case 3:
                timeText.text = "2:00";
                break;
            case 4:
                timeText.text = "1:45";
                break;
            case 5:
                timeText.text = "1:45";
                break;
            case 6:
                timeText.text = "1:45";
                break;
            case 7:
                timeText.text = "1:40";
                break;
            case 8:
                timeText.text = "1:45";
                break;
            case 9:
                timeText.text = "1:50";
                break;
            case 10:
                timeText.text = "2:00";
                break;
        }

    }

    public void UpdateTime(int newSeconds)
    {
        int seconds = int.Parse(secondsString) + newSeconds;
        int minute = int.Parse(minutesString);
        Debug.Log("before current min: " + minute);

        // Because MinutesSeconds subtracts one, an overflow subtracts 59 instead of 60: 1:55 plus
        // 10 gives 65, so 2 and 6 go in and 2:05 comes out.
        if(seconds > 59)
        {
            seconds = seconds-59;
            minute++;
            currentMinutes = minute.ToString();
            currentSeconds = seconds.ToString();

            Debug.Log("after current min: " + minute);

            MinutesSeconds(currentMinutes, currentSeconds);
        }
        else
        {
            currentMinutes = minute.ToString();
            // MinutesSeconds counts one second down, so it is given one more.
            currentSeconds = (seconds + 1).ToString();

            MinutesSeconds(currentMinutes, currentSeconds);

        }
    }

}
