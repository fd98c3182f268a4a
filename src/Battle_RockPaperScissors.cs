/*
 * Runs a timed rock-paper-scissors round against the computer, with each choice held as 0, 1 or 2.
 * A countdown runs first, and only then does timeToChoose start draining. While time remains, the
 * arrow keys cycle the player's pick and the enemy's pick is set each frame. When time runs out,
 * one result is scored, and StartTime is invoked a second later to begin the next round. Sliders
 * and animators mirror the state every frame, and the rounds stop once points reach 0 or 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class Battle_RockPaperScissors : MonoBehaviour
{
    /// <summary>
    /// The result branch runs only while points is between 1 and 9, so starting from 5 it takes
    /// five net wins to reach 10 or five net losses to reach 0.
    /// </summary>
    public int points = 5;
    public int playerChoose;
    public int enemyChoose;
    float resetTime;
    float passPoint;
    /// <summary>
    /// This is the choice window for the first round only; StartTime sets it to 4 for every later
    /// round.
    /// </summary>
    float timeToChoose = 3f;
    /// <summary>
    /// Counts 3, 2, 1, 0, -1, one step per second, and the choice timer starts only once it reaches
    /// -1.
    /// </summary>
    float startTime = 3f;
    float startTimeCount;

    public Animator playerSelect;
    public Animator enemySelect;
    public Slider sTime;
    public Slider sPoints;
    public Text statusText;
    public Text turnText;
    public Text startTimeTxt;

    public ParticleSystem[] fxGood;
    public ParticleSystem[] fxEvil;
    int fxG, fxE;
    int fxPlay;

    public AudioSource[] sound;
    public GameObject startBk;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The sliders are refreshed every frame from the score and the remaining choice time.
        sPoints.value = points;
        sTime.value = timeToChoose;

        if (startTime <= -1f)
        {
            timeToChoose -= 1f * Time.deltaTime;
        }

        if(startTime > 0)
        {
            startTimeTxt.text = startTime.ToString();
        }
        else if(startTime > -1 && startTime <= 0)
        {
            startTimeTxt.text = "GO";
        }
        else if (startTime <= -1)
        {
            startTimeTxt.text = "";
        }

        // startTimeCount gathers frame time, and each full second lowers startTime by one and
        // plays sound[5]; going from 3 to -1 takes four ticks, or about four seconds, with startBk
        // shown throughout.
        if(startTime > -1 )
        {
            startBk.SetActive(true);
            startTimeCount += 1f * Time.deltaTime;
            if(startTimeCount >= 1f)
            {
                startTime -= 1;
                sound[5].Play();
                startTimeCount = 0;
            }
        }
        else
        {
            startTimeCount = 0;
            startBk.SetActive(false);
        }

        // The choice window, open only after the countdown and while time remains.
        if (timeToChoose > 0 && startTime <= -1f)
        {

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                playerChoose -= 1;
                sound[0].Play();
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                playerChoose += 1;
                sound[0].Play();
            }

            // Wraps the pick around, so pressing Left at 0 gives -1, which becomes 2, and pressing
            // Right at 2 gives 3, which becomes 0.
            if (playerChoose < 0)
            {
                playerChoose = 2;
            }

            if (playerChoose > 2)
            {
                playerChoose = 0;
            }

            // With between 1.5 and 1 second left, the enemy takes the option that beats the
            // player's current pick under the result rules below: player 0 gets enemy 1, 1 gets 2,
            // and 2 gets 0. Below 1 second enemyChoose is no longer updated, so a pick changed in
            // the last second is scored against a fixed enemy pick.
            if(timeToChoose > 1 && timeToChoose <1.5f)
            {

                sound[1].volume = 1;

                if (playerChoose == 0)
                {
                    enemyChoose = 1;

                    // Checking isPlaying restarts the cue only after it finishes, instead of on
                    // every frame.
                    if(sound[1].isPlaying == false)
                    {
                        sound[1].Play();
                    }
                    
                }

                if (playerChoose == 1)
                {
                    enemyChoose = 2;

                    if (sound[1].isPlaying == false)
                    {
                        sound[1].Play();
                    }

                }

                if (playerChoose == 2)
                {
                    enemyChoose = 0;

                    if (sound[1].isPlaying == false)
                    {
                        sound[1].Play();
                    }

                }

            }
            else if (timeToChoose > 1.5f)
            {

                // Above 1.5 seconds the enemy pick is rerolled every frame, with the cue played at
                // low volume.
                sound[1].volume = 0.2f;

                if (sound[1].isPlaying == false)
                {
                    sound[1].Play();
                }
                
                enemyChoose = Random.Range(0, 3);
            }

            // Clearing the latches on each frame of the window lets the result branch score the
            // next outcome once.
            passPoint = 0;
            resetTime = 0;

            statusText.text = "";

            fxPlay = 0;
            // Effect indices are rerolled every frame, so the result uses whichever was picked on
            // the window's last frame.
            fxG = Random.Range(0, fxGood.Length);
            fxE = Random.Range(0, fxEvil.Length);
        }

        else if (startTime <= -1f && points < 10 && points != 0)
        {

            // Reached every frame after time runs out until StartTime resets it, and no more once
            // points reach 0 or 10. The passPoint and fxPlay latches keep the score, sounds and
            // effects to once per round.
            turnText.text = "You Turn";

            // The winning pairs are (0,2), (2,1) and (1,0); each adds a point and schedules
            // StartTime one second later.
            if (playerChoose == 0 && enemyChoose == 2)
            {
                statusText.color = Color.blue;
                statusText.text = "Good";
                if (fxPlay == 0)
                {
                    fxGood[fxG].Play();
                    fxGood[fxG].GetComponent<AudioSource>().Play();
                    fxPlay = 1;
                }

                if (passPoint == 0)
                {
                    points += 1;
                    sound[2].Play();
                    Invoke("StartTime", 1f);
                    passPoint = 1;
                }
            }

            else if (playerChoose == 2 && enemyChoose == 1)
            {
                statusText.color = Color.blue;
                statusText.text = "Nice";
                if (fxPlay == 0)
                {
                    fxGood[fxG].Play();
                    fxGood[fxG].GetComponent<AudioSource>().Play();
                    fxPlay = 1;
                }

                if (passPoint == 0)
                {
                    points += 1;
                    sound[2].Play();
                    Invoke("StartTime", 1f);
                    passPoint = 1;
                }
            }

            else if (playerChoose == 1 && enemyChoose == 0)
            {
                statusText.color = Color.blue;
                statusText.text = "Very Good";
                if (fxPlay == 0)
                {
                    fxGood[fxG].Play();
                    fxGood[fxG].GetComponent<AudioSource>().Play();
                    fxPlay = 1;
                }

                if (passPoint == 0)
                {
                    points += 1;
                    sound[2].Play();
                    Invoke("StartTime", 1f);
                    passPoint = 1;
                }
            }

            else if (playerChoose == enemyChoose)
            {
                // A draw leaves points unchanged but still schedules the next round.
                statusText.color = Color.white;
                statusText.text = "Draw";
                if (passPoint == 0)
                {
                    sound[4].Play();
                    Invoke("StartTime", 1f);
                    passPoint = 1;
                }
            }

            else
            {
                // Any pair that is neither a win nor a draw loses a point.
                statusText.color = Color.red;
                statusText.text = "Bad";
                if (fxPlay == 0)
                {
                    fxEvil[fxE].Play();
                    fxEvil[fxE].GetComponent<AudioSource>().Play();
                    fxPlay = 1;
                }

                if (passPoint == 0)
                {
                    points -= 1;
                    sound[3].Play();
                    Invoke("StartTime", 1f);
                    passPoint = 1;
                }

            }

        }


        // Both animators get the picks every frame, including during the countdown and after a
        // result.
        playerSelect.SetInteger("anim", playerChoose);
        enemySelect.SetInteger("anim", enemyChoose);


    }


    /// <summary>
    /// Called through Invoke one second after a result: it gives the player a random starting pick,
    /// sets a 4 second window and restarts the countdown at 3.
    /// </summary>
    void StartTime()
    {
        playerChoose = Random.Range(0, 3);
        timeToChoose = 4;
        resetTime = 0;
        startTime = 3f;

    }

}
