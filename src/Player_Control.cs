/*
 * Runs a button-mashing minigame for four players. Each frame it sets the "writing" animator flag
 * on every selected character and steps a 3-2-1-START countdown on the countdown text. Once input
 * opens, it counts A presses per joystick into the Writing component of player1 to player4. Each
 * counted press also switches that player's TypeWriter sound emitter on for about 0.27 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FMOD;
using FMODUnity;
using FMOD.Studio;


public class Player_Control : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;

    public float x;

    public float y;

    public float hitsPerRow = 15;

    private bool countdownEnded = false;

    private float startTimer = 0f;

    /// <summary>
    /// Seconds left in the countdown; it keeps falling below zero after START, which blanks the
    /// text.
    /// </summary>
    private int targetTime;

    private int lastSecond;

    private int currentSecond;

    public Text countdown;

    /// <summary>
    /// Per-player sound state: the flag keeps the emitter on, and the timer counts seconds since
    /// the press that set it.
    /// </summary>
    private bool sound1pressed = false;
    private bool sound2pressed = false;
    private bool sound3pressed = false;
    private bool sound4pressed = false;
    private float sound1timer = 0f;
    private float sound2timer = 0f;
    private float sound3timer = 0f;
    private float sound4timer = 0f;

    void Start()
    {
        targetTime = 3;
        GameObject.Find("Clockwork_Object").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        sound1pressed = false;
        sound2pressed = false;
        sound3pressed = false;
        sound4pressed = false;
        sound1timer = 0f;
        sound2timer = 0f;
        sound3timer = 0f;
        sound4timer = 0f;
    }


    // Update is called once per frame
    void Update()
    {
        // All four timers grow every frame, whether or not a sound is playing.
        sound1timer += Time.deltaTime;
        sound2timer += Time.deltaTime;
        sound3timer += Time.deltaTime;
        sound4timer += Time.deltaTime;
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                // Runs each frame for every selected slot; the tag found through myCharactersTags
                // must belong to an object in the scene with an Animator.
                GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).GetComponent<Animator>().SetBool("writing", true);
            }
        }

        // Countdown step, traced: once startTimer passes 1.0, its whole part differs from
        // lastSecond 0, so targetTime drops by 1 and the timer restarts; on the next frame the
        // whole part is 0 again, which only resets lastSecond and subtracts 0. So targetTime falls
        // by one roughly each second.
        startTimer += Time.deltaTime;
        currentSecond = (int)startTimer;
        if (lastSecond != currentSecond)
        {
            targetTime -= (int)startTimer;
            lastSecond = (int)startTimer;
            startTimer = 0f;
        }

        if (targetTime > 0)
        {
            countdown.text = "" + targetTime; 
        }
        // targetTime stays 0 for about a second, so the clockwork emitter is switched on on every
        // frame of that stretch.
        if (targetTime == 0)
        {
            GameObject.Find("Clockwork_Object").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            countdown.text = "START";
        }
        if (targetTime < 0)
        {
            countdown.text = "";
        }

        // A new waitForStart coroutine is started every frame; the first one, begun on the first
        // frame, opens input about 3 seconds in, roughly when START appears, and the later ones
        // only set the same flag again.
        StartCoroutine(waitForStart());

        if (countdownEnded)
        {
            checkInputJoystick_1();

            checkInputJoystick_2();

            checkInputJoystick_3();

            checkInputJoystick_4();
        }

        if(sound1pressed)
        {
            GameObject.Find("TypeWriter1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }
        // Because a counted press resets the timer to 0, the emitter stays on for about 0.27
        // seconds after it; after that this block turns it off every frame until the next press.
        if (sound1timer > 0.27f)
        {
            sound1pressed = false;
            GameObject.Find("TypeWriter1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
        

        if (sound2pressed == true)
        {
            GameObject.Find("TypeWriter2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }
        if (sound2timer > 0.27f)
        {
            sound2pressed = false;
            GameObject.Find("TypeWriter2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
        

        if (sound3pressed == true)
        {
            GameObject.Find("TypeWriter3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }
        if (sound3timer > 0.27f)
        {
            sound3pressed = false;
            GameObject.Find("TypeWriter3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }

        if (sound4pressed == true)
        {
            GameObject.Find("TypeWriter4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }
        if (sound4timer > 0.27f)
        {
            sound4pressed = false;
            GameObject.Find("TypeWriter4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
    }

    private void checkInputJoystick_1()
    {


        // playerButtonCount and winCounter both rise by one per press; holding the button counts
        // once.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0)) //A-Button
        {
            
            player1.GetComponent<Writing>().playerButtonCount++;
            player1.GetComponent<Writing>().winCounter++;
            // Presses while a sound is playing do not restart its 0.27-second window, so fast
            // mashing plays in fixed-length bursts rather than one long sound.
            if (sound1pressed != true)
            {
                sound1timer = 0f;
                sound1pressed = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button2)) //X-Button
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX1") == 1)
        {

        }
        if (Input.GetAxis("DPadX1") == -1)
        {

        }


        if (Input.GetAxis("DPadY1") == 1)
        {

        }
        if (Input.GetAxis("DPadY1") == -1)
        {

        }


    }

    private void checkInputJoystick_2()
    {


        // Same as joystick 1, writing to player2 and its own sound flag and timer.
        if (Input.GetKeyDown(KeyCode.Joystick2Button0)) //A-Button
        {

            player2.GetComponent<Writing>().playerButtonCount++;
            player2.GetComponent<Writing>().winCounter++;
            if(sound2pressed != true)
            {
                sound2timer = 0f;
                sound2pressed = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick2Button2)) //X-Button
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick2Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX2") == 1)
        {

        }
        if (Input.GetAxis("DPadX2") == -1)
        {

        }

        if (Input.GetAxis("DPadY2") == 1)
        {

        }
        if (Input.GetAxis("DPadY2") == -1)
        {

        }

    }

    private void checkInputJoystick_3()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0)) //A-Button 
        {
            player3.GetComponent<Writing>().playerButtonCount++;
            player3.GetComponent<Writing>().winCounter++;
            if (sound3pressed != true)
            {
                sound3timer = 0f;
                sound3pressed = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button2)) //X-Button
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX3") == 1)
        {

        }
        if (Input.GetAxis("DPadX3") == -1)
        {

        }

        if (Input.GetAxis("DPadY3") == 1)
        {

        }
        if (Input.GetAxis("DPadY3") == -1)
        {

        }
    }

    private void checkInputJoystick_4()
    {

        // Joystick 4 likewise feeds player4 and TypeWriter4.
        if (Input.GetKeyDown(KeyCode.Joystick4Button0)) //A-Button
        {

            player4.GetComponent<Writing>().playerButtonCount++;
            player4.GetComponent<Writing>().winCounter++;
            if (sound4pressed != true)
            {
                sound4timer = 0f;
                sound4pressed = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick4Button2)) //X-Button
        {

        }
        if (Input.GetKeyDown(KeyCode.Joystick4Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX4") == 1)
        {

        }
        if (Input.GetAxis("DPadX4") == -1)
        {

        }

        if (Input.GetAxis("DPadY4") == 1)
        {

        }
        if (Input.GetAxis("DPadY4") == -1)
        {

        }
    }

    /// <summary>
    /// Waits 3 seconds of scaled time, so a Time.timeScale of zero would keep input closed.
    /// </summary>
    private IEnumerator waitForStart()
    {
        yield return new WaitForSeconds(3f);
        countdownEnded = true;
    }
}
