/*
 * Runs a four-player race minigame: each player steers a physics body with a D-pad toward a
 * trigger zone on this object, and the order of arrival fills a shared ranking list. Start looks
 * up scene objects and counts the selected players. Update runs a countdown, then polls input for
 * every selected player still outside the zone, while OnTriggerEnter records each arrival and
 * lowers howManyPlayers. When one player remains outside, Update appends the stragglers, reverses
 * the list and schedules wait, which fades out and calls NextLvl 1.2 seconds later to hand back to
 * GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using FMODUnity;
using UnityEngine.UI;


public class mediaNightController : MonoBehaviour
{
    /// <summary>
    /// Five flags, one per position 1 to 5. Start sets all of them true and then clears the one at
    /// darfNicht1 - 1, so darfNicht1 = 4 gives true, true, true, false, true.
    /// </summary>
    public bool[] triggerRunterfallDarfArray;
    /// <summary>
    /// Drawn by darfErFallen from 1, 2, 4 and 5, never 3 and never equal to darfNicht2, and used as
    /// a 1-based index into triggerRunterfallDarfArray.
    /// </summary>
    public int darfNicht1;
    /// <summary>
    /// Drawn alongside darfNicht1 under the same rules; no flag is cleared for it here.
    /// </summary>
    public int darfNicht2;

    [Header("Movement")]
    Vector3 forwardForce;
    /// <summary>
    /// Velocity change per second while a D-pad direction is held: sidewaysForce on x for right and
    /// left, forwardForce on z for up and down, both 35 as set in Start. Each frame multiplies it
    /// by Time.deltaTime, so at 60 fps one frame adds about 35 / 60 = 0.58 units per second.
    /// </summary>
    Vector3 sidewaysForce;
    /// <summary>
    /// Players still outside the zone. Start counts the selected slots, each first arrival
    /// subtracts one, and Update ends the round once it equals 1.
    /// </summary>
    int howManyPlayers;
    /// <summary>
    /// Indexed by player slot 0 to 3. A slot turns true once its character enters the zone, which
    /// stops its input handling and keeps its winner animation set.
    /// </summary>
    bool[] isInBox;

    float timer;
    /// <summary>
    /// Seconds since that slot's last D-pad press. After 0.3 seconds its run animation and walking
    /// sound are switched off.
    /// </summary>
    float timer1;
    float timer2;
    float timer3;
    float timer4;
    /// <summary>
    /// Position within the 1.4-second blink cycle of amLight1 and amLight2.
    /// </summary>
    float lightTimer;
    public GameObject amLight1;
    public GameObject amLight2;

    /// <summary>
    /// Update sets the run flag on the Animators of the first three entries every frame, so the
    /// array needs at least three elements.
    /// </summary>
    public GameObject[] bot;

    /// <summary>
    /// Indexed by player slot, like isInBox. The field initializer runs when the component is
    /// created and keeps the array SpawnPlayers.rb refers to at that moment. Later changes to the
    /// array's elements are seen here, but reassigning the static itself is not.
    /// </summary>
    private Rigidbody[] rbs = SpawnPlayers.rb;

    //Timer
    private float startTimer = 0;
    /// <summary>
    /// Whole seconds left in the countdown, computed as 3 minus the whole seconds elapsed. It runs
    /// 3, 2, 1, 0 and then goes negative.
    /// </summary>
    private int startTimerInt;
    public Text startTimerText;

    public Text fertigText;
    /// <summary>
    /// Makes the end text and the music switch happen once per round.
    /// </summary>
    bool fertigTextDone;

    public Animator FadePanelAnim;
    /// <summary>
    /// True from the end of the round until NextLvl clears it.
    /// </summary>
    public static bool gameFinished;
    /// <summary>
    /// Set when the round ends. It blocks further input and a second pass through the end branch,
    /// and from then on every slot outside the zone plays the loser animation each frame.
    /// </summary>
    public bool spelGereed = false;

    /// <summary>
    /// Seconds since the most recent first arrival. The yippie emitter is disabled once this
    /// reaches 0.7.
    /// </summary>
    private float yippieReset;
    FMODUnity.StudioEventEmitter yippie;
    FMODUnity.StudioEventEmitter loser;

    /// <summary>
    /// Per-slot footstep emitters. Each is moved onto its slot's body whenever that player presses
    /// a direction.
    /// </summary>
    GameObject walking1;
    GameObject walking2;
    GameObject walking3;
    GameObject walking4;

    /// <summary>
    /// Per-slot latches, so the yippie window restarts only on a slot's first frame inside the
    /// zone.
    /// </summary>
    bool yippietempPl1;
    bool yippietempPl2;
    bool yippietempPl3;
    bool yippietempPl4;


    void Start()
    {
        // GameObject.Find returns null for a missing name, and the GetComponent and transform
        // calls made on these objects later would then throw.
        walking1 = GameObject.Find("walking1");
        walking2 = GameObject.Find("walking2");
        walking3 = GameObject.Find("walking3");
        walking4 = GameObject.Find("walking4");

        yippieReset = 0;

        // Both emitters start disabled. Update enables yippie on arrivals, and WaitLooser enables
        // loser after the round ends.
        yippie = GameObject.Find("GreenGoal").GetComponent<FMODUnity.StudioEventEmitter>();
        yippie.enabled = false;
        loser = GameObject.Find("Loser").GetComponent<FMODUnity.StudioEventEmitter>();
        loser.enabled = false;

        triggerRunterfallDarfArray = new bool[5];
        for (int i = 0; i < triggerRunterfallDarfArray.Length; i++)
        {
            triggerRunterfallDarfArray[i] = true;
        }

        // This must run before the next line, because darfNicht1 is 0 until it is drawn, and index
        // -1 would throw.
        darfErFallen();

        triggerRunterfallDarfArray[darfNicht1 - 1] = false;

        howManyPlayers = 0;
        forwardForce = new Vector3(0, 0, 35);
        sidewaysForce = new Vector3(35, 0, 0);

        // Slots with a value below 10 count as players, and 10 marks an empty slot throughout this
        // class. Selections 2, 5, 10, 10 give howManyPlayers = 2.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                howManyPlayers = howManyPlayers + 1;
            }
        }

        // Every slot starts outside the zone.
        isInBox = new bool[4];

        timer1 = 0;
        timer2 = 0;
        timer3 = 0;
        timer4 = 0;
    }

    void Update()
    {
        // Countdown trace: at 0.5 seconds it shows 3, at 1.2 it shows 2, at 2.9 it shows 1, from
        // 3.0 to 3.99 it is 0 and shows "START", and from 4.0 it is negative, which clears the
        // text and enables input.
        startTimer = startTimer + Time.deltaTime;
        startTimerInt = 3 - (int)startTimer;

        // The blink runs every frame, through the countdown and after the round ends.
        letLightBlink();

        yippieReset += Time.deltaTime;


        // Reused for each slot in the end loop below, and reset to false before each slot's scan.
        bool alreadyRanked = false;
        // The bots run from the first frame, regardless of the countdown.
        bot[0].GetComponent<Animator>().SetBool("run", true);
        bot[1].GetComponent<Animator>().SetBool("run", true);
        bot[2].GetComponent<Animator>().SetBool("run", true);

        //keiner mehr im Spiel und Keiner in der Box wird ausgeführt, da zwischenzeit das Spiel bereits beendet wurde
        if (howManyPlayers == 1 && !spelGereed)
        {
            // Entered on the first frame with only one player left outside; setting spelGereed
            // below keeps it from running again. Every selected slot whose tag is not yet in the
            // ranking list is appended after the arrivals and set to its loser animation.
            Debug.Log("SIND SO HALB DRINNE");
            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                Debug.Log("LEVEL1");
                alreadyRanked = false;
                for (int j = 0; j < RankingManager.playerObjectRankList.Count; j++)
                {
                    Debug.Log("LEVEL2");
                    // Empty slots (value 10) fail the first test, so myCharactersTags is never
                    // indexed with 10.
                    if ((CharacterSelection.selectedCharacters[i] != 10) && (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == RankingManager.playerObjectRankList[j]))
                    {
                        Debug.Log("LEVEL3");
                        alreadyRanked = true;
                        Debug.Log("GANZ DRINNE 1 und Durch fast");
                    }
                }
                Debug.Log("LEVEL2.1");
                if (!alreadyRanked)
                {
                    Debug.Log("LEVEL4");
                    if (CharacterSelection.selectedCharacters[i] != 10)
                    {
                        Debug.Log("Spieler " + CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] + " wird am Ende hinzugefügt");
                        RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                        rbs[i].GetComponent<Animator>().SetBool("loser", true);
                    }
                }
            }
            Debug.Log("Es folgt die Liste:");
            for (int i = 0; i < RankingManager.playerObjectRankList.Count; i++)
            {
                Debug.Log(RankingManager.playerObjectRankList[i]);
            }
            // Appending first and then reversing means arrivals A, B, C plus the unranked D give
            // A, B, C, D, which is stored as D, C, B, A.
            RankingManager.playerObjectRankList.Reverse();
            gameFinished = true;
            spelGereed = true;

            if (!fertigTextDone)
            {
                // Switches the music: the parameter trigger on the loud variant is turned off and
                // the one on the other track is turned on.
                GameObject.Find("SecretTrack25JahreLoud").GetComponent<StudioGlobalParameterTrigger>().enabled = false;
                GameObject.Find("SecretTrack25Jahre").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
                // Random.Range with int bounds excludes the upper bound, so any index from 0 to
                // Length - 1 can be picked.
                fertigText.text = GameManager.endTexte[Random.Range(0, GameManager.endTexte.Length)];
                fertigTextDone = true;

                // Stops the footstep emitter of each selected slot, so no walking sound keeps
                // playing after the end.
                if (CharacterSelection.selectedCharacters[0] != 10)
                {
                    walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
                }

                if (CharacterSelection.selectedCharacters[1] != 10)
                {
                    walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
                }
                if (CharacterSelection.selectedCharacters[2] != 10)
                {
                    walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
                }
                if (CharacterSelection.selectedCharacters[3] != 10)
                {
                    walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
                }
            }


            // Schedules wait after GameManager.pastGameDelay seconds. Because spelGereed is now
            // true, this Invoke is issued only once.
            Invoke("wait", GameManager.pastGameDelay);




        }

        //startcountdown anzeigen
        if (startTimerInt > 0)
        {
            startTimerText.text = startTimerInt.ToString();
        }
        else if (startTimerInt == 0)
        {
            // For the whole fourth second the text shows "START", and the main track's emitter is
            // enabled on each of those frames.
            startTimerText.text = "START";
            GameObject.Find("SecretTrack25Jahre").GetComponent<StudioEventEmitter>().enabled = true;
        }
        else
        {
            // Input is polled only after the countdown, and only for selected slots not yet inside
            // the zone, so a player who has arrived no longer moves under control.
            startTimerText.text = string.Empty;
            //spiel beginnt

            if (CharacterSelection.selectedCharacters[0] != 10 && !isInBox[0])
            {
                checkInputJoystick_1();
            }
            if (CharacterSelection.selectedCharacters[1] != 10 && !isInBox[1])
            {
                checkInputJoystick_2();
            }
            if (CharacterSelection.selectedCharacters[2] != 10 && !isInBox[2])
            {
                checkInputJoystick_3();
            }
            if (CharacterSelection.selectedCharacters[3] != 10 && !isInBox[3])
            {
                checkInputJoystick_4();
            }
        }

        // Slot 0 result: inside the zone, it switches from run to winner, and on its first such
        // frame it restarts the 0.7-second yippie window.
        if (isInBox[0])
        {
            
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            rbs[0].GetComponent<Animator>().SetBool("winner", true);
            if (!yippietempPl1)
            {
                
                yippieReset = 0f;
                yippie.enabled = true;
                yippietempPl1 = true;
            }    
        }
        else
        {
            // After the round ends, a slot outside the zone gets the loser animation, the loser
            // emitter is moved to its body, and a WaitLooser coroutine is started. This repeats
            // every frame, and with several losers the emitter ends up at the last one checked in
            // that frame.
            if (spelGereed)
            {
                rbs[0].GetComponent<Animator>().SetBool("run", false);
                rbs[0].GetComponent<Animator>().SetBool("loser", true);
                Vector3 positionLoser = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                loser.gameObject.transform.position = positionLoser;             
                StartCoroutine(WaitLooser());
                

            }
        }

        // Slot 1 uses the same handling, latched by yippietempPl2.
        if (isInBox[1])
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            rbs[1].GetComponent<Animator>().SetBool("winner", true);
            if (!yippietempPl2)
            {
                yippietempPl2 = true;
                yippieReset = 0f;
                yippie.enabled = true;
            }
            
        }
        else
        {
            if (spelGereed)
            {
                rbs[1].GetComponent<Animator>().SetBool("run", false);
                rbs[1].GetComponent<Animator>().SetBool("loser", true);
                Vector3 positionLoser = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                loser.gameObject.transform.position = positionLoser;
                StartCoroutine(WaitLooser());

            }
        }

        // Slot 2 uses the same handling, latched by yippietempPl3.
        if (isInBox[2])
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            rbs[2].GetComponent<Animator>().SetBool("winner", true);
            if (!yippietempPl3)
            {
                yippietempPl3 = true;
                yippieReset = 0f;
                yippie.enabled = true;
            }
        }
        else
        {
            if (spelGereed)
            {
                rbs[2].GetComponent<Animator>().SetBool("run", false);
                rbs[2].GetComponent<Animator>().SetBool("loser", true);
                Vector3 positionLoser = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                loser.gameObject.transform.position = positionLoser;
                StartCoroutine(WaitLooser());

            }
        }

        // Slot 3 uses the same handling, latched by yippietempPl4.
        if (isInBox[3])
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            rbs[3].GetComponent<Animator>().SetBool("winner", true);
            if (!yippietempPl4)
            {
                yippietempPl4 = true;
                yippieReset = 0f;
                yippie.enabled = true;
            }
        }
        else
        {
            if (spelGereed)
            {
                rbs[3].GetComponent<Animator>().SetBool("run", false);
                rbs[3].GetComponent<Animator>().SetBool("loser", true);
                Vector3 positionLoser = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                loser.gameObject.transform.position = positionLoser;
                StartCoroutine(WaitLooser());

            }
        }

        // Closes the yippie window 0.7 seconds after the latest first arrival. A new arrival
        // inside the window restarts it.
        if (yippieReset >= 0.7)
        {
            yippie.enabled = false;
        }

    }

    IEnumerator WaitLooser()
    {
        // Enables the loser emitter 0.4 seconds after this coroutine starts. Update starts a new
        // one every frame after the end, so this keeps recurring.
        yield return new WaitForSeconds(0.4f);
        loser.enabled = true;
    }

    void wait()
    {
        // Starts the fade animation and gives it 1.2 seconds before NextLvl runs.
        FadePanelAnim.SetBool("isReady", true);
        Invoke("NextLvl", 1.2f);
    }

    void NextLvl()
    {
        // Clears the static flag before handing off to GameManager.
        gameFinished = false;
        GameManager.pastMinigame();
    }

    /// <summary>
    /// Jeder Spieler hängt beim ersten Eintreten sein Tag an und senkt howManyPlayers, so folgt
    /// die Rangliste der Reihenfolge der Ankünfte; andere Objekte und erneutes Eintreten zählen nicht.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("MIR SIN DRINNE");
        if (!CharacterSelection.myCharactersTags.Contains(other.tag) || RankingManager.playerObjectRankList.Contains(other.tag)) return;
        RankingManager.playerObjectRankList.Add(other.tag);
        howManyPlayers = howManyPlayers - 1;

        Debug.Log(howManyPlayers);

        // Maps the tag back to slots. Here i is the character's index in myCharactersTags, and
        // every slot j that selected i is marked as inside the zone. With selections 2, 5, 10, 10,
        // a body tagged myCharactersTags[5] marks slot 1.
        for (int i = 0; i < CharacterSelection.myCharactersTags.Count; i++)
        {
            if (CharacterSelection.myCharactersTags[i] == other.tag)
            {
                for (int j = 0; j < CharacterSelection.selectedCharacters.Length; j++)
                {
                    if ((CharacterSelection.selectedCharacters[j] != 10) && (i == CharacterSelection.selectedCharacters[j]))
                    {
                        Debug.Log("Spieler " + other.tag + " wird hinzugefügt");
                        isInBox[j] = true;
                        rbs[j].GetComponent<Animator>().SetBool("winner", true);
                    }
                }
            }
        }
    }

    void checkInputJoystick_1()
    {
        // Input is ignored once the round has ended.
        if (!spelGereed)
        {
            // Grows every frame, and any direction press below resets it, so it measures idle
            // time.
            timer1 = timer1 + Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                Debug.Log("Push1");
            }
            //D-Pad

            //Right
            if (Input.GetAxis("DPadX1") == 1)
            {
                // Each axis counts only at exactly 1 or -1. The speed check happens before the
                // push, so a body can end a frame slightly above GameManager.maxVelocity. If two
                // directions are held together, both pushes add up.
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                // The footstep emitter follows the body and is enabled on every press.
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer1 = 0;


                // Right faces yaw -90, left 90, up 180 and down 0. Each frame, Slerp closes 10% of
                // the remaining angle, so of a 90-degree turn about 53 degrees remain after five
                // frames.
                Quaternion target = Quaternion.Euler(0, -90, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);

            }

            //Left
            if (Input.GetAxis("DPadX1") == -1)
            {
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer1 = 0;



                Quaternion target = Quaternion.Euler(0, 90, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);

            }
            //Up
            if (Input.GetAxis("DPadY1") == 1)
            {

                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);

                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer1 = 0;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);

            }
            //Down
            if (Input.GetAxis("DPadY1") == -1)
            {
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer1 = 0;



                Quaternion target = Quaternion.Euler(0, 00, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
            }

            // After more than 0.3 seconds without a press, the run animation and footsteps stop.
            if (timer1 > 0.3)
            {
                rbs[0].GetComponent<Animator>().SetBool("run", false);
                walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;

            }
        }
    }
    /// <summary>
    /// Same as checkInputJoystick_1, for slot 1, reading DPadX2 and DPadY2 with timer2 and
    /// walking2.
    /// </summary>
    void checkInputJoystick_2()
    {
        if (!spelGereed)
        {
            timer2 = timer2 + Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick2Button0))
            {
                Debug.Log("Push2");
            }
            //D-Pad

            //Right
            if (Input.GetAxis("DPadX2") == 1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer2 = 0;



                Quaternion target = Quaternion.Euler(0, -90, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);

            }

            //Left
            if (Input.GetAxis("DPadX2") == -1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer2 = 0;



                Quaternion target = Quaternion.Euler(0, 90, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
            }

            //Up
            if (Input.GetAxis("DPadY2") == 1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer2 = 0;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
            }
            //Down
            if (Input.GetAxis("DPadY2") == -1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer2 = 0;



                Quaternion target = Quaternion.Euler(0, 00, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
            }

            // Slot 1 stops running after 0.3 idle seconds, the same as slot 0.
            if (timer2 > 0.3)
            {
                rbs[1].GetComponent<Animator>().SetBool("run", false);
                walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Same as checkInputJoystick_1, for slot 2, reading DPadX3 and DPadY3 with timer3 and
    /// walking3.
    /// </summary>
    void checkInputJoystick_3()
    {
        if (!spelGereed)
        {
            timer3 = timer3 + Time.deltaTime;


            if (Input.GetKeyDown(KeyCode.Joystick3Button0))
            {
                Debug.Log("Psuh3");
            }
            //D-Pad

            //Right
            if (Input.GetAxis("DPadX3") == 1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer3 = 0;



                Quaternion target = Quaternion.Euler(0, -90, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
            }

            //Left
            if (Input.GetAxis("DPadX3") == -1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer3 = 0;



                Quaternion target = Quaternion.Euler(0, 90, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);

            }
            //Up
            if (Input.GetAxis("DPadY3") == 1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer3 = 0;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);

            }
            //Down
            if (Input.GetAxis("DPadY3") == -1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer3 = 0;



                Quaternion target = Quaternion.Euler(0, 00, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);

            }

            // Slot 2 stops running after 0.3 idle seconds.
            if (timer3 > 0.3)
            {
                rbs[2].GetComponent<Animator>().SetBool("run", false);
                walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same as checkInputJoystick_1, for slot 3, reading DPadX4 and DPadY4 with timer4 and
    /// walking4.
    /// </summary>
    void checkInputJoystick_4()
    {
        if (!spelGereed)
        {
            timer4 = timer4 + Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick4Button0))
            {
                Debug.Log("Push4");
            }

            //D-Pad

            //Right
            if (Input.GetAxis("DPadX4") == 1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer4 = 0;

                Quaternion target = Quaternion.Euler(0, -90, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }

            //Left
            if (Input.GetAxis("DPadX4") == -1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer4 = 0;

                Quaternion target = Quaternion.Euler(0, 90, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }
            //Up
            if (Input.GetAxis("DPadY4") == 1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer4 = 0;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }
            //Down
            if (Input.GetAxis("DPadY4") == -1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                timer4 = 0;



                Quaternion target = Quaternion.Euler(0, 00, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }

            // Slot 3 stops running after 0.3 idle seconds.
            if (timer4 > 0.3)
            {
                rbs[3].GetComponent<Animator>().SetBool("run", false);
                walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }
        }
    }
    void darfErFallen()
    {
        // Random.Range with int bounds gives 1 to 5 inclusive.
        darfNicht1 = Random.Range(1, 6);
        darfNicht2 = Random.Range(1, 6);

        // Redraws both values until they differ and neither is 3. A nested call writes the fields,
        // so the checks that follow it in the outer call see the accepted values and do not
        // recurse again. For example, 3, 4 redraws, then 2, 2 redraws, then 5, 1 is kept. Twelve
        // of the 25 pairs pass, about 48% per draw.
        if (darfNicht2 == darfNicht1)
        {
            darfErFallen();
        }

        if(darfNicht2 == 3)
        {
            darfErFallen();
        }
        if(darfNicht1 == 3)
        {
            darfErFallen();
        }
    }


    /// <summary>
    /// Both lights are on for the first 0.7 seconds of each cycle and off for the rest. At exactly
    /// 0.7, neither branch runs.
    /// </summary>
    public void letLightBlink()
    {
        lightTimer += Time.deltaTime;
        if (lightTimer < 0.7f)
        {
            amLight1.SetActive(true);
            amLight2.SetActive(true);
        }

        if (lightTimer > 0.7f)
        {
            amLight1.SetActive(false);
            amLight2.SetActive(false);
        }

        // Resetting to 0 instead of subtracting 1.4 drops the overshoot, so each cycle lasts until
        // the first frame past 1.4 seconds.
        if (lightTimer > 1.4f)
        {
            lightTimer = 0;
        }
    }

}
