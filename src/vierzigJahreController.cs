/*
 * Runs a last-one-standing minigame for up to four joystick players. After a three-second
 * countdown, a light trigger jumps to a random spot at a shrinking interval, and each active
 * player who is not inside it at the jump is knocked out. Start reads the shared character
 * selection to decide which of the four slots are active, where a slot value of 10 means empty,
 * and finds its sound emitters by name. Update drives the countdown, the jump timer, movement for
 * each slot and the one-time effects for each knockout, and it ends the round once at most one
 * player is left. The trigger callbacks keep isInScheinwerfer current for DoPartyGame, and the end
 * sequence chains wait and NextLvl through Invoke to hand control back to GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs FadePanel, triggerObject and the three Text fields assigned, and the scene must contain
/// every object looked up by name, because a missing one makes GameObject.Find return null and the
/// following GetComponent call throw.
/// </summary>
public class vierzigJahreController : MonoBehaviour {

    public Animator FadePanel;
    public GameObject[] bot;

    //Input
    private float timer1;
    /// <summary>
    /// Together with timer1, these hold seconds since each slot last gave a directional input; past
    /// 0.3 s the run animation and the footstep emitter are switched off.
    /// </summary>
    private float timer2;
    private float timer3;
    private float timer4;
    /// <summary>
    /// Seconds since each slot last pressed button 0; past 0.1 s the push animation flag is cleared
    /// again.
    /// </summary>
    private float timer1push;
    private float timer2push;
    private float timer3push;
    private float timer4push;
    /// <summary>
    /// Base pushes of 15 along z and x; each movement call scales them by deltaTime and 1.5 and
    /// negates them as needed for the four directions.
    /// </summary>
    private Vector3 forwardForce;
    private Vector3 sidewaysForce;


    /// <summary>
    /// Seconds since the light last moved; it only advances after the countdown, and DoPartyGame
    /// resets it.
    /// </summary>
    private float timer;
    /// <summary>
    /// One flag per slot, set while that player's tagged collider is inside the trigger;
    /// DoPartyGame reads it at each jump.
    /// </summary>
    private bool[] isInScheinwerfer;
    /// <summary>
    /// One flag per slot; once set by DoPartyGame, nothing in this class clears it, so a
    /// knocked-out slot stays out for the round.
    /// </summary>
    private bool[] isdead;
    /// <summary>
    /// Next spot for the light; only x and z are random, and y is always 11.6.
    /// </summary>
    private float xPosition;
    private float yPosition;
    private float zPosition;

    public GameObject triggerObject;


    /// <summary>
    /// Read from SpawnPlayers.rb when the component is constructed, before Start; every use indexes
    /// it by slot 0–3, the same index as selectedCharacters.
    /// </summary>
    Rigidbody[] rbs = SpawnPlayers.rb;
    /// <summary>
    /// Counted in Start as the slots whose character value is below 10.
    /// </summary>
    private int howmanyplayers;
    /// <summary>
    /// Raised by one for each knockout; the end check compares it with howmanyplayers.
    /// </summary>
    int playersDead;

    /// <summary>
    /// Seconds between jumps; Start overwrites the inspector value with 10, and DoPartyGame lowers
    /// it by timeAbgezogen after each jump.
    /// </summary>
    public float timeToNextLight;
    public float timeAbgezogen;
    public Text timerText;

    private bool[] isActive;
    /// <summary>
    /// Seconds since the first Update; startTimerInt is the countdown derived from it.
    /// </summary>
    float startTimer;
    int startTimerInt;
    public Text startTimerText;
    public Text fertigText;
    /// <summary>
    /// Makes the end text and the audio changes in WaitFinished happen only once.
    /// </summary>
    bool fertigTextDone;

    /// <summary>
    /// Sounds are switched on and off by enabling and disabling these emitter components.
    /// </summary>
    FMODUnity.StudioEventEmitter cutOut;
    FMODUnity.StudioEventEmitter cry;
    FMODUnity.StudioEventEmitter winner;
    FMODUnity.StudioEventEmitter finished;


    /// <summary>
    /// Seconds since the cut-out sound was last enabled; Update disables it once this reaches
    /// cutOutResetTarget (0.7 s).
    /// </summary>
    float cutOutReset;
    float cutOutResetTarget;
    /// <summary>
    /// Static, so this timer and its target are shared by every instance of this class; WaitCry
    /// resets the timer when the cry starts.
    /// </summary>
    static float cryReset;
    static float cryResetTarget;

    /// <summary>
    /// One per slot, so the knockout effects in Update run only once for each player.
    /// </summary>
    bool resetTimeCry1;
    bool resetTimeCry2;
    bool resetTimeCry3;
    bool resetTimeCry4;

    /// <summary>
    /// Set once the end sequence starts; it stops further jumps and keeps the end block from
    /// running twice.
    /// </summary>
    bool spelgereed;

    /// <summary>
    /// Footstep emitters for slots 1–4, moved to the player while running.
    /// </summary>
    GameObject walking1;
    GameObject walking2;
    GameObject walking3;
    GameObject walking4;

    // Use this for initialization
    void Start() {
        cutOutReset = 0.0f;
        cutOutResetTarget = 0.7f;
        cryReset = 0.0f;
        cryResetTarget = 0.7f;

        // Each name must exist in the scene; a null result makes the GetComponent calls on these
        // objects throw.
        walking1 = GameObject.Find("walking1");
        walking2 = GameObject.Find("walking2");
        walking3 = GameObject.Find("walking3");
        walking4 = GameObject.Find("walking4");

        cutOut = GameObject.Find("CutOut").GetComponent<FMODUnity.StudioEventEmitter>();
        cry = GameObject.Find("Cry").GetComponent<FMODUnity.StudioEventEmitter>();
        winner = GameObject.Find("Winner").GetComponent<FMODUnity.StudioEventEmitter>();
        finished = GameObject.Find("Finished").GetComponent<FMODUnity.StudioEventEmitter>();

        // All four emitters start disabled; Update and the coroutines enable them at the moments
        // they should sound.
        cutOut.enabled = false;
        cry.enabled = false;
        winner.enabled = false;
        finished.enabled = false;

        playersDead = 0;
        // The first jump comes after 10 s of game time, and each later interval is 1 s shorter.
        timeToNextLight = 10;
        timeAbgezogen = 1f;
        timerText.text = string.Empty;

        // Example: selectedCharacters {0, 3, 10, 10} gives howmanyplayers = 2.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                howmanyplayers++;
            }
        }

        // Four slots are fixed here. Update reads selectedCharacters[0..3], and Start writes
        // isActive by the length of selectedCharacters, so the selection must hold exactly four
        // entries.
        isInScheinwerfer = new bool[(4)];
        isdead = new bool[4];
        // The first light spot is placed before any timing starts; Random.Range for floats can
        // return either bound, so x lies in [-10, 5] and z in [-6, 7].
        xPosition = Random.Range(-10f, 5f);
        yPosition = 11.6f;
        zPosition = Random.Range(-6f, 7f);
        triggerObject.transform.position = new Vector3(xPosition, yPosition, zPosition);
        timer = 0;

        timer1 = 0;
        timer2 = 0;
        timer3 = 0;
        timer4 = 0;

        timer1push = 0;
        timer2push = 0;
        timer3push = 0;
        timer4push = 0;

        forwardForce = new Vector3(0f, 0f, 15f);
        sidewaysForce = new Vector3(15f, 0f, 0f);

        Debug.Log(howmanyplayers);

        isActive = new bool[4];

        for (int i = 0; i < isActive.Length; i++)
        {
            Debug.Log(isActive[i]);
        }

        // Marks every slot not equal to 10 as active.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                isActive[i] = true;
            }
        }

        for (int i = 0; i < isActive.Length; i++)
        {
            Debug.Log(isActive[i]);
        }

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            Debug.Log(CharacterSelection.selectedCharacters[i]);
        }
        // For each active slot, it finds the first object with that character's tag and adds
        // pushOtherPlayerParty40 to the GameObject of its first SkinnedMeshRenderer child; a
        // player without such a renderer makes this throw.
        for (var i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                Debug.Log("STAGE 1");
                GameObject player = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                Debug.Log("STAGE 2");

                GameObject model = player.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;
                Debug.Log("STAGE 3");

                model.AddComponent<pushOtherPlayerParty40>();
                Debug.Log("ADDED SCRIPT");
            }
        }
    }

    // Update is called once per frame
    void Update() {

        // Both timers run every frame, so each sound is switched off 0.7 s after its timer was
        // last reset.
        cutOutReset += Time.deltaTime;
        cryReset += Time.deltaTime;
        Debug.Log("CutOutReset:" + cutOutReset);
        if (cutOutReset >= cutOutResetTarget)
        {
            Debug.Log("Bin hier drinne bei coutut");
            cutOut.enabled = false;
        }

        if (cryReset >= cryResetTarget)
        {
            Debug.Log("Bin hier drinne bei coutut");
            cry.enabled = false;
        }

        // Countdown trace: for startTimer in [0,1) the display is 3, in [1,2) it is 2 and in [2,3)
        // it is 1. In [3,4) the value is 0, which enables the music track and shows START. From 4
        // s on it is negative and the game runs.
        startTimer += Time.deltaTime;

        startTimerInt = (int)startTimer;
        startTimerInt = 3 - startTimerInt;

        if (startTimerInt > 0)
        {
            startTimerText.text = startTimerInt.ToString();
        }
        else if (startTimerInt == 0)
        {
            // Runs on every frame of the fourth second, not just once.
            GameObject.Find("40JahreTrack").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            startTimerText.text = "START";
        }
        else
        {
            startTimerText.text = string.Empty;

            // Game time only starts here, so the first jump comes about 14 s after the scene
            // starts.
            timer += Time.deltaTime;

            if (!spelgereed)
            {
                DoPartyGame();
            }

            // Shows whole seconds to the next jump, rounded up by one. Example: with
            // timeToNextLight 10 and timer 0.5, (int)9.5 + 1 = 10.
            timerText.text = string.Empty + ((int)(timeToNextLight - timer) + 1);

            // Input is read only for slots that are active and not knocked out.
            if (CharacterSelection.selectedCharacters[0] != 10)
            {
                if (!isdead[0])
                {
                    checkInputJoystick_1();
                }
            }
            if (CharacterSelection.selectedCharacters[1] != 10)
            {
                if (!isdead[1])
                {
                    checkInputJoystick_2();
                }
            }
            if (CharacterSelection.selectedCharacters[2] != 10)
            {
                if (!isdead[2])
                {
                    checkInputJoystick_3();
                }
            }
            if (CharacterSelection.selectedCharacters[3] != 10)
            {
                if (!isdead[3])
                {
                    checkInputJoystick_4();
                }
            }
        }

        

        // This check runs every frame, even during the countdown. With one player, howmanyplayers
        // − 1 is 0, which equals playersDead at once, so the round ends on the first frame. With
        // two players, it ends at the first knockout.
        if (!spelgereed)
        {
           if(playersDead == howmanyplayers -1 || playersDead == howmanyplayers)
            {
                // Each survivor is added to the ranking, which already holds the knocked-out
                // players in the order DoPartyGame added them. If the last players all fall at the
                // same jump, playersDead equals howmanyplayers and nobody is added here.
                for (int i = 0; i < isdead.Length; i++)
                {

                   if(CharacterSelection.selectedCharacters[i] != 10)
                   {
                     if (!isdead[i])
                     {
                        Debug.Log("Jetzt wirds hinzugefügt");
                        RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);

                        rbs[i].GetComponent<Animator>().SetBool("winner", true);

                        Debug.Log("Es wurde hinzugefügt");
                        Vector3 pos = new Vector3(rbs[i].transform.position.x, rbs[i].transform.position.y, rbs[i].transform.position.z);
                        // There is one winner emitter, so with several survivors it ends up at the
                        // last one in slot order.
                        winner.gameObject.transform.position = pos;




                            StartCoroutine(WaitWinner());
                     }
                }

                }
                Debug.Log("is dead: " + playersDead);

                Debug.Log("Sind im GameManager kurz vor playedLastGame true");
                // Set before the end coroutines and the delayed scene change, so GameManager sees
                // it from this frame on.
                GameManager.playedLastGame = true;
                Debug.Log(" vierzig playedlastgame: " + GameManager.playedLastGame);

                StartCoroutine(WaitFinished());

                // Set here so this block runs only once. Invoke calls wait by its name, so
                // renaming that method breaks the end sequence.
                spelgereed = true;
                Invoke("wait", GameManager.pastGameDelay);
            }
        }

        // Knockout effects for slot 1, started the first frame isdead[0] is true. An inactive slot
        // never gets isdead set, so it never reaches this block.
        if (!resetTimeCry1)
        {
            if (isdead[0])
            {
                // Lauf-Animation und Schritte enden hier, weil die Eingabemethode, die sie nach 0,3 s
                // abschalten würde, für einen Ausgeschiedenen nicht mehr aufgerufen wird.
                rbs[0].GetComponent<Animator>().SetBool("run", false);
                rbs[0].GetComponent<Animator>().SetBool("loser", true);
                walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;

                Vector3 pos = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);

                // cutOut and cry are single emitters shared by all slots, so if two players fall
                // in the same frame they end up at the later slot's position.
                cutOut.gameObject.transform.position = pos;
                cutOut.enabled = true;
                cutOutReset = 0;

                cry.gameObject.transform.position = pos;

                resetTimeCry1 = true;

                


                // The cry follows the cut-out after 0.5 s.
                StartCoroutine(WaitCry());
            }
        }


        // Same knockout effects as slot 1, for slot 2.
        if (!resetTimeCry2)
        {
            if (isdead[1])
            {
                rbs[1].GetComponent<Animator>().SetBool("run", false);
                rbs[1].GetComponent<Animator>().SetBool("loser", true);
                walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;


                Vector3 pos = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);

                cutOut.gameObject.transform.position = pos;
                cutOut.enabled = true;
                cutOutReset = 0;

                cry.gameObject.transform.position = pos;

                resetTimeCry2 = true;

                StartCoroutine(WaitCry());

                
            }
        }

        // Same knockout effects, for slot 3.
        if (!resetTimeCry3)
        {
            if (isdead[2])
            {
                rbs[2].GetComponent<Animator>().SetBool("run", false);
                rbs[2].GetComponent<Animator>().SetBool("loser", true);
                walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;

                Vector3 pos = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);

                cutOut.gameObject.transform.position = pos;
                cutOut.enabled = true;
                cutOutReset = 0;

                cry.gameObject.transform.position = pos;

                resetTimeCry3 = true;


                StartCoroutine(WaitCry());
            }
        }

        // Same knockout effects, for slot 4.
        if (!resetTimeCry4)
        {
            if (isdead[3])
            {
                rbs[3].GetComponent<Animator>().SetBool("run", false);
                rbs[3].GetComponent<Animator>().SetBool("loser", true);
                walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;

                Vector3 pos = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);

                cutOut.gameObject.transform.position = pos;
                cutOut.enabled = true;
                cutOutReset = 0;

                cry.gameObject.transform.position = pos;

                resetTimeCry4 = true;

                
                StartCoroutine(WaitCry());
            }
        }

        // Repeats the check after the knockout blocks; a cut-out enabled this frame has
        // cutOutReset 0, so it stays on.
        if (cutOutReset >= cutOutResetTarget)
        {
            cutOut.enabled = false;
        }
    }

    /// <summary>
    /// Enables the cry 0.5 s after a knockout and restarts cryReset, so Update switches it off
    /// about 0.7 s later; a new knockout restarts the cycle.
    /// </summary>
    IEnumerator WaitCry()
    {
        yield return new WaitForSeconds(0.5f);

        cry.enabled = true;
        cryReset = 0;
    }

    /// <summary>
    /// Enables the winner sound 1 s later at the position set in Update; one coroutine starts per
    /// survivor.
    /// </summary>
    IEnumerator WaitWinner()
    {
        yield return new WaitForSeconds(1f);

        winner.enabled = true;

    }

    /// <summary>
    /// Plays the finished sound after 0.4 s. The fertigTextDone guard makes the rest run once,
    /// choosing the end text with the integer Random.Range, whose upper bound is excluded, so any
    /// index from 0 to Length − 1 can come up.
    /// </summary>
    IEnumerator WaitFinished()
    {
        yield return new WaitForSeconds(0.4f);

        finished.enabled = true;

        if(!fertigTextDone)
        {
            fertigText.text = GameManager.endTexte[Random.Range(0, GameManager.endTexte.Length)];
            fertigTextDone = true;

            // Switches the global audio parameter from the loud trigger to the normal one.
            GameObject.Find("vierzigJahreParaLoud").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
            GameObject.Find("vierzigJahrePara").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;

            // Silences the footsteps of every active slot, including survivors still flagged as
            // running.
            if(CharacterSelection.selectedCharacters[0] != 10)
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
    }

    /// <summary>
    /// Called by name through Invoke after GameManager.pastGameDelay. It starts the fade through
    /// the animator's isReady flag, and 1.2 s later NextLvl leaves the minigame.
    /// </summary>
    void wait()
    {
        GameObject.Find("40JahreTrack").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        FadePanel.SetBool("isReady", true);
        Invoke("NextLvl", 1.2f);
    }

    void NextLvl()
    {
        GameManager.pastMinigame();
    }
    /// <summary>
    /// Movement and push input for slot 1, called from Update each frame while the slot is active
    /// and not knocked out. The axis checks are separate ifs, so a diagonal applies both pushes and
    /// both turns in one frame.
    /// </summary>
    void checkInputJoystick_1()
    {

        timer1 += Time.deltaTime;
        timer1push += Time.deltaTime;

        // The push flag is raised on the frame the button goes down; the animation is then cleared
        // 0.1 s later at the end of this method.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            rbs[0].GetComponent<Animator>().SetBool("push", true);
            timer1push = 0;

            Debug.Log("Push1");
        }

        // Only an axis value of exactly 1 or −1 counts, so partial stick values give no movement.
        if (Input.GetAxis("DPadX1") == 1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer1 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                // Adds a velocity change, not a force. Example: at 60 fps, 15 × 0.0167 × 1.5 ≈
                // 0.375 units/s per frame. Speed is checked before the push, so it can end
                // slightly above maxVelocity.
                rbs[0].AddForce(-sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, -90, 0);

            // Turns 10% of the remaining angle toward the facing each frame, so the player eases
            // into the direction instead of snapping.
            rbs[0].rotation = Quaternion.Slerp(
                rbs[0].rotation,
                toRotation, 0.1f);
        }
        // DPadX −1 moves along +x and faces yaw 90.
        if (Input.GetAxis("DPadX1") == -1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer1 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 90, 0);

            rbs[0].rotation = Quaternion.Slerp(
                rbs[0].rotation,
                toRotation, 0.1f);
        }
        // DPadY 1 moves along −z and faces yaw 180.
        if (Input.GetAxis("DPadY1") == 1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer1 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(-forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 180, 0);

            rbs[0].rotation = Quaternion.Slerp(
                rbs[0].rotation,
                toRotation, 0.1f);
        }
        // DPadY −1 moves along +z and faces yaw 0.
        if (Input.GetAxis("DPadY1") == -1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer1 = 0;

            /**
           * MAX VELOCITY
           * **/
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 0, 0);

            rbs[0].rotation = Quaternion.Slerp(
                rbs[0].rotation,
                toRotation, 0.1f);
        }
        // Running stops 0.3 s after the last directional input, since every direction branch
        // resets timer1.
        if(timer1 > 0.3)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }

        if(timer1push > 0.1)
        {
            rbs[0].GetComponent<Animator>().SetBool("push", false);
        }
    }

    /// <summary>
    /// Same as slot 1, for slot 2, using Joystick2Button0, the DPadX2 and DPadY2 axes, rbs[1] and
    /// walking2.
    /// </summary>
    void checkInputJoystick_2()
    {

        timer2 += Time.deltaTime;
        timer2push += Time.deltaTime;

       
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            rbs[1].GetComponent<Animator>().SetBool("push", true);
            timer2push = 0;

            Debug.Log("Push2");
        }

        if (Input.GetAxis("DPadX2") == 1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer2 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, -90, 0);

            rbs[1].rotation = Quaternion.Slerp(
                rbs[1].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadX2") == -1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer2 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 90, 0);

            rbs[1].rotation = Quaternion.Slerp(
                rbs[1].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadY2") == 1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer2 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 180, 0);

            rbs[1].rotation = Quaternion.Slerp(
                rbs[1].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadY2") == -1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer2 = 0;

            /**
           * MAX VELOCITY
           * **/
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 0, 0);

            rbs[1].rotation = Quaternion.Slerp(
                rbs[1].rotation,
                toRotation, 0.1f);
        }
        if (timer2 > 0.3)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }

        if (timer2push > 0.1)
        {
            rbs[1].GetComponent<Animator>().SetBool("push", false);
        }
    }

    /// <summary>
    /// Same as slot 1, for slot 3, using Joystick3Button0, the DPadX3 and DPadY3 axes, rbs[2] and
    /// walking3.
    /// </summary>
    void checkInputJoystick_3()
    {

        timer3 += Time.deltaTime;
        timer3push += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            rbs[2].GetComponent<Animator>().SetBool("push", true);
            timer3push = 0;

            Debug.Log("Psuh3");
        }

        if (Input.GetAxis("DPadX3") == 1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer3 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(-sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, -90, 0);

            rbs[2].rotation = Quaternion.Slerp(
                rbs[2].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadX3") == -1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer3 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 90, 0);

            rbs[2].rotation = Quaternion.Slerp(
                rbs[2].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadY3") == 1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer3 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(-forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 180, 0);

            rbs[2].rotation = Quaternion.Slerp(
                rbs[2].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadY3") == -1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer3 = 0;

            /**
           * MAX VELOCITY
           * **/
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 0, 0);

            rbs[2].rotation = Quaternion.Slerp(
                rbs[2].rotation,
                toRotation, 0.1f);
        }
        if (timer3 > 0.3)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }

        if (timer3push > 0.1)
        {
            rbs[2].GetComponent<Animator>().SetBool("push", false);
        }
    }

    /// <summary>
    /// Same as slot 1, for slot 4, using Joystick4Button0, the DPadX4 and DPadY4 axes, rbs[3] and
    /// walking4.
    /// </summary>
    void checkInputJoystick_4()
    {

        timer4 += Time.deltaTime;
        timer4push += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            rbs[3].GetComponent<Animator>().SetBool("push", true);
            timer4push = 0;
        }

        if (Input.GetAxis("DPadX4") == 1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer4 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(-sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, -90, 0);

            rbs[3].rotation = Quaternion.Slerp(
                rbs[3].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadX4") == -1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer4 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(sidewaysForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 90, 0);

            rbs[3].rotation = Quaternion.Slerp(
                rbs[3].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadY4") == 1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer4 = 0;

            /**
            * MAX VELOCITY
            * **/
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(-forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 180, 0);

            rbs[3].rotation = Quaternion.Slerp(
                rbs[3].rotation,
                toRotation, 0.1f);
        }
        if (Input.GetAxis("DPadY4") == -1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer4 = 0;

            /**
           * MAX VELOCITY
           * **/
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(forwardForce * Time.deltaTime * 1.5f, ForceMode.VelocityChange);
            }

            Quaternion toRotation = Quaternion.Euler(0, 0, 0);

            rbs[3].rotation = Quaternion.Slerp(
                   rbs[3].rotation,
                   toRotation, 0.1f);
        }
        if (timer4 > 0.3)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }

        if (timer4push > 0.1)
        {
            rbs[3].GetComponent<Animator>().SetBool("push", false);
        }
    }

    /// <summary>
    /// Once the timer passes the current interval, it moves the light and knocks out everyone who
    /// was not inside it. Intervals run 10, 9, 8 … 3 and then stay at 3.
    /// </summary>
    void DoPartyGame()
    {
        if (timer > timeToNextLight)
        {
            xPosition = Random.Range(-10f, 5f);
            yPosition = 11.6f;
            zPosition = Random.Range(-6f, 7f);

            timer = 0;

            // Exact float comparison works because 10 minus whole steps of 1 stays exact; at 3 the
            // step becomes 0, so the interval no longer shrinks.
            if (timeToNextLight == 3)
            {
                timeAbgezogen = 0;
            }

            timeToNextLight = timeToNextLight - timeAbgezogen;

            // The light moves before the check below, but trigger callbacks for the new spot come
            // from a later physics step, so the flags still describe who stood in the old spot.
            triggerObject.transform.position = new Vector3(xPosition, yPosition, zPosition);

            // Each active player who is outside the light and not yet out is marked dead, appended
            // to the ranking in knockout order and counted in playersDead.
            for (int i = 0; i < isInScheinwerfer.Length; i++)
            {
                if (CharacterSelection.selectedCharacters[i] != 10)
                {

                    if (!isInScheinwerfer[i])
                    {
                        if (!isdead[i])
                        {
                            isdead[i] = true;
                            RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                            playersDead++;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matches the entering collider's tag against each active slot's character tag, so any
    /// collider carrying a player's tag marks that slot as inside the light.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("sth got triggered");
        for (var i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                if (other.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    isInScheinwerfer[i] = true;
                }
            }
        }

        for (int i = 0; i < isInScheinwerfer.Length; i++)
        {
            Debug.Log(isInScheinwerfer[i]);
        }
    }

    /// <summary>
    /// Clears the slot's flag when a collider with that player's tag leaves the trigger.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {

        for (var i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                if (other.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    isInScheinwerfer[i] = false;
                }
            }
        }
    }

}
