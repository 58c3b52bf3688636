/*
 * Runs one round of a minigame for up to four joystick-controlled characters. A countdown gates
 * input, and each frame moves and animates the characters. A trigger collider on this object ranks
 * characters as they enter it and ends the round once one or fewer remain outside. Start reads
 * which selection slots hold a character, sizes the per-slot arrays, and after 0.2 s attaches
 * allowToJumpStory to each registered player. Update runs the countdown, fixes physics
 * constraints, clamps X, enforces the jump limit and calls one input method per slot.
 * OnTriggerEnter feeds the shared RankingManager list, then wait and NextLvl fade out and hand
 * over to GameManager.pastMinigame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FMODUnity;

public class VFX_Control_Story : MonoBehaviour
{

    /// <summary>
    /// Refers to the same List object as RankingManager.playerObjectRankList, so additions made
    /// through either name land in one ranking.
    /// </summary>
    List<string> playerObjectRankList;
    Vector3 forwardForce;
    Vector3 sidewaysForce;
    Vector3 jumpForce;
    Vector3 tempDirection;
    Vector3 fromDirection;
    int howManyPlayers;
    bool[] isDead;
    float timer1;
    float timer2;
    float timer3;
    float timer4;
    bool[] hasRotatedToRight;
    bool[] hasRotatedToLeft;
    bool[] hasRotatedBackwards;
    bool[] hasRotatedForwards;


    /// <summary>
    /// Counts slots holding a character; it drops by one for each character that first enters the
    /// trigger, and the round ends at 1 or below.
    /// </summary>
    int playerAmmount;
    float startZ;
    float maxX;

    /// <summary>
    /// Static, so other scripts can read or change per-slot jump state; indexed by selection slot
    /// 0–3 and recreated on every Start.
    /// </summary>
    public static int[] jumpcount;
    public static bool[] allowedtojump;

    public bool countdownEnded = false;
    public Text countdown;
    float timerCountdown = 0f;

    public Animator FadePanelAnim;

    public Text fertigText;
    bool fertigTextDone;
    bool spelklaar;
    bool[] prohibitedTocontrol;

    /// <summary>
    /// Read from SpawnPlayers.rb when the component is created and indexed by selection slot, so
    /// checkInputJoystick_N always drives rbs[N-1].
    /// </summary>
    private Rigidbody[] rbs = SpawnPlayers.rb;
    /// <summary>
    /// False marks a slot whose Rigidbody still needs its constraints set in Update; slots without
    /// a character start true and are never touched.
    /// </summary>
    bool[] constrained = new bool[4];


    GameObject jump;
    GameObject cutOut;

    GameObject walking1;
    GameObject walking2;
    GameObject walking3;
    GameObject walking4;



    void Start()
    {

        walking1 = GameObject.Find("walking1");
        walking2 = GameObject.Find("walking2");
        walking3 = GameObject.Find("walking3");
        walking4 = GameObject.Find("walking4");
   

        // Prefabs that are instantiated at a position to play a sound: jump on each jump press,
        // cutOut when a character enters the trigger.
        jump = Resources.Load<GameObject>("Sounds/JumpSound");
        cutOut = Resources.Load<GameObject>("Sounds/CutOut");

        // One flag per slot, set once that character enters the trigger, after which Update stops
        // calling its input method.
        prohibitedTocontrol = new bool[CharacterSelection.selectedCharacters.Length];
        playerObjectRankList = RankingManager.playerObjectRankList;
        howManyPlayers = 0;

        forwardForce = new Vector3(0f, 0f, 15f * 1f);
        sidewaysForce = new Vector3(15f * 1f, 0, 0);
        jumpForce = new Vector3(0, 7f * 1f, 0);

        // A slot value below 10 counts as a character; with selections {2, 10, 5, 10} both
        // counters end at 2 and only slots 0 and 2 stay unconstrained.
        for (int i = 0; i < (CharacterSelection.selectedCharacters.Length); i++)
        {
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                howManyPlayers++;
                playerAmmount++;
                constrained[i] = false;

            }
            else
            {
                constrained[i] = true;
            }
        }

        Debug.Log(playerAmmount);

        isDead = new bool[howManyPlayers];

        // Always four entries, matching the four input methods that Update addresses by index 0–3,
        // whatever selectedCharacters.Length is.
        jumpcount = new int[4];
        allowedtojump = new bool[4];

        for (int i = 0; i < allowedtojump.Length; i++)
        {
            allowedtojump[i] = true;
            Debug.Log(allowedtojump[i]);
        }
        timer1 = 0f;
        timer2 = 0f;
        timer3 = 0f;
        timer4 = 0f;

        // Rotations für die Spieler initialisieren
        hasRotatedForwards = new bool[4];
        hasRotatedBackwards = new bool[4];
        hasRotatedToRight = new bool[4];
        hasRotatedToLeft = new bool[4];

        for (int i = 0; i < hasRotatedForwards.Length; i++) // hasRotatedX.Length== 4
        {
            hasRotatedToRight[i] = false;
            hasRotatedToLeft[i] = false;
            hasRotatedBackwards[i] = false;
            hasRotatedForwards[i] = true;
        }
        // Runs addScript 0.2 s later rather than now; it reads GameManager.player and looks up
        // characters by tag at that moment.
        Invoke("addScript", 0.2f);
    }

    void addScript()
    {
        Debug.Log("Sind im Invoke");
        Debug.Log(GameManager.player.Count);

        for (int i = 0; i < (GameManager.player.Count); i++)
        {
            Debug.Log("Sind im schleife lan");
            // Each registered player's tagIndex selects a tag in
            // CharacterSelection.myCharactersTags, and the first object with that tag receives the
            // component.
            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]).AddComponent<allowToJumpStory>();
        }
    }

    void Update()
    {

        // Accumulates from the first frame; doCountdown turns it into the on-screen countdown and
        // sets countdownEnded.
        timerCountdown += Time.deltaTime;
        doCountdown();

        // Runs every frame but sets constraints once per slot, since only character slots start
        // with constrained false. Freezing Z position and X/Z rotation keeps characters on the X/Y
        // plane, turning only around Y as the input methods' yaw slerps expect.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {

            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                GameObject obj = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                Rigidbody rb = obj.GetComponent<Rigidbody>();
                if (!constrained[i])
                {
                    rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
                    constrained[i] = true;
                }
            }
        }

        // Keeps characters from going past x = -10.5: a character at x = -11.2 is put back at
        // -10.5 with y and z unchanged, and its velocity is left as it is.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                GameObject obj = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                if (obj.transform.position.x <= -10.5f)
                {
                    Vector3 resetPosition = new Vector3(-10.5f, obj.transform.position.y, obj.transform.position.z);
                    obj.transform.position = resetPosition;
                }
            }
        }


        // After two jump presses a slot loses allowedtojump. Because Update calls the input method
        // only while that flag is true, the slot also loses sideways movement. Nothing in this
        // class sets the flag back to true.
        for (int i = 0; i < jumpcount.Length; i++)
        {
            if (jumpcount[i] >= 2)
            {
                allowedtojump[i] = false;
            }
        }

        // Input is read only after the countdown, and per slot only while it holds a character,
        // may still jump, the round is not over (spelklaar) and the character has not entered the
        // trigger.
        if (countdownEnded == true)
        {
            if (CharacterSelection.selectedCharacters[0] != 10 && allowedtojump[0] && !spelklaar && !prohibitedTocontrol[0])
            {
                checkInputJoystick_1();
            }
            if (CharacterSelection.selectedCharacters[1] != 10 && allowedtojump[1] && !spelklaar && !prohibitedTocontrol[1])
            {
                checkInputJoystick_2();
            }

            if (CharacterSelection.selectedCharacters[2] != 10 && allowedtojump[2] && !spelklaar && !prohibitedTocontrol[2])
            {

                checkInputJoystick_3();
            }

            if (CharacterSelection.selectedCharacters[3] != 10 && allowedtojump[3] && !spelklaar && !prohibitedTocontrol[3])
            {
                checkInputJoystick_4();
            }

        }

    }


    IEnumerator WaitWinner()
    {

        // Plays the winner sound 0.7 s after the round ends by enabling the emitter on the object
        // named Winner.
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("Winner").GetComponent<StudioEventEmitter>().enabled = true;
    }


    public void OnTriggerEnter(Collider other)
    {
        Debug.Log("Sind in der Triggermethode");
        if (CharacterSelection.myCharactersTags.Contains(other.tag) && !RankingManager.playerObjectRankList.Contains(other.tag))
        {
            // Nur ein Spieler wird gewertet und abgezählt, und nur beim ersten Eintreten; Hindernisse,
            // andere Objekte und ein zweiter Collider desselben Spielers zählen nicht.
            RankingManager.playerObjectRankList.Add(other.tag);
            playerAmmount = playerAmmount - 1;
            Instantiate(cutOut, other.transform.position, Quaternion.identity);
            // A single push along +x in the default Force mode moves the entering character on
            // past the trigger.
            other.GetComponent<Rigidbody>().AddForce(100, 0, 0);
            Debug.Log("After Check");


        }

        // Runs for every entering collider, so a slot whose tag matches other.tag loses input even
        // if that tag was already ranked.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10 && CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == other.tag)
            {
                prohibitedTocontrol[i] = true;
            }

        }


        // This check runs on every trigger entry, including objects that match no character; with
        // a single character playerAmmount starts at 1, so any entry ends the round.
        bool isGoalAlreadyDone = false;
        if (playerAmmount <= 1)
        {
            Debug.Log("Level1");
            // Appends every character slot whose tag is not yet ranked, so those still outside
            // take the last places in slot order and get the winner animation. With three
            // characters, A enters (3→2) and B enters (2→1). The round ends and C is appended,
            // giving [A, B, C] with C playing "winner".
            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                Debug.Log("Level2");
                if (CharacterSelection.selectedCharacters[i] != 10)
                {
                    isGoalAlreadyDone = false;
                    for (int j = 0; j < playerObjectRankList.Count; j++)
                    {
                        if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == playerObjectRankList[j])
                        {
                            isGoalAlreadyDone = true;
                        }
                    }
                    if (!isGoalAlreadyDone)
                    {
                        playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                        // rbs[i] uses the same slot index as selectedCharacters[i].
                        rbs[i].GetComponent<Animator>().SetBool("run", false);
                        rbs[i].GetComponent<Animator>().SetBool("winner", true);

                        if (CharacterSelection.selectedCharacters[0] != 10)
                        {

                            walking1.GetComponent<StudioEventEmitter>().enabled = false;
                        }
                        if (CharacterSelection.selectedCharacters[1] != 10)
                        {
                            walking2.GetComponent<StudioEventEmitter>().enabled = false;

                        }
                        if (CharacterSelection.selectedCharacters[2] != 10)
                        {
                            walking3.GetComponent<StudioEventEmitter>().enabled = false;

                        }
                        if (CharacterSelection.selectedCharacters[3] != 10)
                        {
                            walking4.GetComponent<StudioEventEmitter>().enabled = false;

                        }

                       
                    }
                }
            }

            // Setting spelklaar stops all input methods, and disabling the collider blocks later
            // trigger entries on this object.
            spelklaar = true;
            GetComponent<Collider>().isTrigger = false;
            GetComponent<Collider>().enabled = false;

            // fertigTextDone guards the end effects so they happen once: the music parameter
            // trigger, a random line from GameManager.endTexte, the delayed winner sound and
            // silenced walking emitters.
            if (!fertigTextDone)
            {
                GameObject.Find("VFXMainThemePara").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
                // Random.Range with int arguments excludes the upper bound, so every index of
                // endTexte can be picked and none past its end.
                fertigText.text = GameManager.endTexte[UnityEngine.Random.Range(0, GameManager.endTexte.Length)];
                fertigTextDone = true;
                StartCoroutine(WaitWinner());
                if (CharacterSelection.selectedCharacters[0] != 10)
                {

                    walking1.GetComponent<StudioEventEmitter>().enabled = false;
                }
                if (CharacterSelection.selectedCharacters[1] != 10)
                {
                    walking2.GetComponent<StudioEventEmitter>().enabled = false;

                }
                if (CharacterSelection.selectedCharacters[2] != 10)
                {
                    walking3.GetComponent<StudioEventEmitter>().enabled = false;

                }
                if (CharacterSelection.selectedCharacters[3] != 10)
                {
                    walking4.GetComponent<StudioEventEmitter>().enabled = false;

                }
            }
            // Starts the exit chain: wait runs after GameManager.pastGameDelay seconds, sets the
            // fade, and NextLvl follows 1.5 s later.
            Invoke("wait", GameManager.pastGameDelay);
        }
    }
    /// <summary>
    /// Sets the Animator bool isReady on FadePanelAnim, then schedules NextLvl after 1.5 s.
    /// </summary>
    void wait() {
        FadePanelAnim.SetBool("isReady", true);
        Invoke("NextLvl", 1.5f);
    }
    void NextLvl() {
        GameManager.pastMinigame();
    }

    /// <summary>
    /// Handles slot 0; the other three methods differ only in slot index, joystick button, D-pad
    /// axis, timer and walking emitter. timer1 counts seconds since the last sideways input and
    /// advances only while Update calls this method.
    /// </summary>
    void checkInputJoystick_1()
    {
        timer1 += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            // An impulse of (0, 7, 0) is applied on the press frame with no ground check; the
            // count feeds the two-jump limit in Update.
            rbs[0].AddForce(jumpForce, ForceMode.Impulse);

            jumpcount[0]++;
            Vector3 jumpPos = new Vector3(rbs[0].transform.position.x,rbs[0].transform.position.y,rbs[0].transform.position.z);
            Instantiate(jump,jumpPos,Quaternion.identity);
        }

        // Exact comparison: only a fully pressed D-pad (1 or -1) moves the character, and
        // intermediate axis values do nothing. A value of 1 pushes along -x and turns toward yaw
        // -90.
        if (Input.GetAxis("DPadX1") == 1)
        {
            // Gates only the push: 15 * deltaTime is added as velocity change each frame, about
            // 0.25 units/s at 60 fps, while speed is at most GameManager.maxVelocity. Animation,
            // sound and turning apply either way.
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
               
            }
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            // The walking emitter object follows the character so its sound plays from the
            // character's position.
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<StudioEventEmitter>().enabled = true; 
            timer1 = 0f;
            Quaternion rl = Quaternion.Euler(0, -90, 0);
            // A Slerp factor of 0.1 covers a tenth of the remaining angle each frame, so a turn
            // from yaw 0 to -90 eases in over many frames instead of snapping.
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, rl, 0.1f);

        }
        // Mirror of the branch above: -1 pushes along +x and turns toward yaw 90.
        if (Input.GetAxis("DPadX1") == -1)
        {
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {

                rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
               
            }
            rbs[0].GetComponent<Animator>().SetBool("run", true);

            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<StudioEventEmitter>().enabled = true;
            timer1 = 0f;

            Quaternion lr = Quaternion.Euler(0, 90, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, lr, 0.1f);
        }
        // 0.3 s after the last D-pad input the run animation and walking sound stop; continued
        // input keeps resetting the timer below this.
        if (timer1 > 0.3)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            walking1.GetComponent<StudioEventEmitter>().enabled = false;
        }
    }

    // Movement Player 2

    void checkInputJoystick_2()
    {
        // Same steps as checkInputJoystick_1 for slot 1, joystick 2, axis DPadX2 and walking2.
        timer2 += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            rbs[1].AddForce(jumpForce, ForceMode.Impulse);

            jumpcount[1]++;
            Vector3 jumpPos = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            Instantiate(jump, jumpPos, Quaternion.identity);
        }
        if (Input.GetAxis("DPadX2") == 1)
        {
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
               
            }

            rbs[1].GetComponent<Animator>().SetBool("run", true);

           walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<StudioEventEmitter>().enabled = true;
            timer2 = 0f;

            Quaternion rl = Quaternion.Euler(0, -90, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, rl, 0.1f);

        }
        if (Input.GetAxis("DPadX2") == -1)
        {
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {

                rbs[1].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
               
            }

            rbs[1].GetComponent<Animator>().SetBool("run", true);

            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<StudioEventEmitter>().enabled = true;
            timer2 = 0f;

            Quaternion lr = Quaternion.Euler(0, 90, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, lr, 0.1f);
        }
        if (timer2 > 0.3)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            walking2.GetComponent<StudioEventEmitter>().enabled = false;
        }
    }

    void checkInputJoystick_3()
    {
        // Same steps as checkInputJoystick_1 for slot 2, joystick 3, axis DPadX3 and walking3.
        timer3 += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            rbs[2].AddForce(jumpForce, ForceMode.Impulse);

            jumpcount[2]++;
            Vector3 jumpPos = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            Instantiate(jump, jumpPos, Quaternion.identity);

        }
        if (Input.GetAxis("DPadX3") == 1)
        {
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                
            }

            rbs[2].GetComponent<Animator>().SetBool("run", true);

            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<StudioEventEmitter>().enabled = true;
            timer3 = 0f;

            Quaternion rl = Quaternion.Euler(0, -90, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, rl, 0.1f);

        }
        if (Input.GetAxis("DPadX3") == -1)
        {
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {

                rbs[2].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
               
            }

            rbs[2].GetComponent<Animator>().SetBool("run", true);

            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<StudioEventEmitter>().enabled = true;
            timer3 = 0f;

            Quaternion lr = Quaternion.Euler(0, 90, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, lr, 0.1f);

        }
        if (timer3 > 0.3)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            walking3.GetComponent<StudioEventEmitter>().enabled = false;
        }
    }

    void checkInputJoystick_4()
    {
        // Same steps as checkInputJoystick_1 for slot 3, joystick 4, axis DPadX4 and walking4.
        timer4 += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            rbs[3].AddForce(jumpForce, ForceMode.Impulse);
            jumpcount[3]++;
            Vector3 jumpPos = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            Instantiate(jump, jumpPos, Quaternion.identity);
        }
        if (Input.GetAxis("DPadX4") == 1)
        {
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                
            }
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<StudioEventEmitter>().enabled = true;
            timer4 = 0f;

            Quaternion rl = Quaternion.Euler(0, -90, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, rl, 0.1f);

        }
        if (Input.GetAxis("DPadX4") == -1)
        {
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {

                rbs[3].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
               
            }

            rbs[3].GetComponent<Animator>().SetBool("run", true);

            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<StudioEventEmitter>().enabled = true;
            timer4 = 0f;

            Quaternion lr = Quaternion.Euler(0, 90, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, lr, 0.1f);
        }
        if (timer4 > 0.3)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            walking4.GetComponent<StudioEventEmitter>().enabled = false;
        }
    }

    // Level Counter, nach 3 Sekunden wird START angezeigt!
    void doCountdown()
    {
        // The cast truncates, so (int)t > 3 first holds at t = 4: input opens then, and the text
        // stays cleared on every later frame.
        if ((int)timerCountdown > 3)
        {
            countdownEnded = true;
            countdown.text = string.Empty;
        }

        // For 0 < t < 3 the text is (int)(4 - t): t = 0.5 shows 3, t = 1.5 shows 2 and t = 2.5
        // shows 1.
        if ((int)timerCountdown < 3)
        {
            countdown.text = string.Empty + (int)(4f - timerCountdown);
        }

        // Holds for 3 ≤ t < 4, so START shows for one second and the main theme emitter is enabled
        // on each frame of it.
        if ((int)timerCountdown == 3)
        {
            countdown.text = "START";
            GameObject.Find("VFXMainTheme").GetComponent<StudioEventEmitter>().enabled = true;
        }
    }
}
