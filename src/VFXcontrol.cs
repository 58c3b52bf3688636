/*
 * Runs a four-slot minigame. Start counts the occupied character slots and resets the jump state,
 * and Update runs a countdown. After the countdown, Update reads each active slot's joystick to
 * push, turn and jump its Rigidbody, and it holds every character at a left boundary. This
 * object's own trigger collider eliminates characters that enter it: it records their tag in the
 * shared ranking list and blocks that slot's input. When one or no counted players remain, the
 * survivors are added as winners and input stops. An end text and music are then set, and timed
 * Invokes fade out and call GameManager.pastMinigame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VFXcontrol : MonoBehaviour
{
    /// <summary>
    /// Start points this at the same List instance as RankingManager.playerObjectRankList, so
    /// entries added through either name land in one list, and survivors are added after every
    /// eliminated tag.
    /// </summary>
    private List<string> playerObjectRankList;
    /// <summary>
    /// Read from SpawnPlayers.rb when the component is constructed, before Start runs. It is
    /// indexed by slot 0 to 3, the same index used for selectedCharacters and the joystick
    /// handlers.
    /// </summary>
    private Rigidbody[] rbs = SpawnPlayers.rb;

    /// <summary>
    /// Per slot, true once Update has applied the movement constraints. Slots without a counted
    /// character start true, so the constraint step never touches them.
    /// </summary>
    private bool[] constrained = new bool[4];
    private Vector3 forwardForce;
    private Vector3 sidewaysForce;
    private Vector3 jumpForce;

    private Vector3 tempDirection;
    private Vector3 fromDirection;
    private int howManyPlayers;

    private bool[] isDead;
    private float timer1 = 0;
    private float timer2 = 0;
    private float timer3 = 0;
    private float timer4 = 0;

    bool[] hasRotatedToRight;
    bool[] hasRotatedToLeft;
    bool[] hasRotatedBackwards;
    bool[] hasRotatedForwards;
    /// <summary>
    /// Players still in play. Start counts selected values below 10, each new elimination subtracts
    /// one, and at 1 or less the round ends. Example: three players start at 3, and the second
    /// elimination brings it to 1.
    /// </summary>
    int playerAmmount;
    float startZ;
    float maxX;
    /// <summary>
    /// Jumps taken per slot. It is public and static, so other components can read or change it.
    /// Update turns off a slot's allowedtojump once its count reaches 2.
    /// </summary>
    public static int[] jumpcount;
    public static bool[] allowedtojump;

    /// <summary>
    /// Set by doCountdown once four whole seconds have passed. Until then Update reads no joystick
    /// input.
    /// </summary>
    public bool countdownEnded = false;
    public Text countdown;

    /// <summary>
    /// Seconds since the first Update, accumulated every frame and truncated to whole seconds by
    /// doCountdown.
    /// </summary>
    float timerCountdown = 0;

    public Animator FadePanelAnim;
    public Text fertigtext;
    /// <summary>
    /// Guards the end text, music switch and winner sound, so they happen at most once even if the
    /// end branch runs again.
    /// </summary>
    bool fertigTextDone = false;
    /// <summary>
    /// Set when the round ends. From then on Update calls no joystick handler.
    /// </summary>
    private bool spelklaar = false;
    /// <summary>
    /// Per slot, sized to selectedCharacters. It becomes true once that slot's character is
    /// eliminated.
    /// </summary>
    private bool[] prohibitedTocontrol;

    /// <summary>
    /// Footstep emitter objects, one per slot. Each is moved onto its character while that
    /// character runs.
    /// </summary>
    private GameObject walking1;
    private GameObject walking2;
    private GameObject walking3;
    private GameObject walking4;
    private GameObject jump;
    private GameObject cutOut;

    void Start()
    {
        jump = Resources.Load<GameObject>("Sounds/JumpSound");
        cutOut = Resources.Load<GameObject>("Sounds/CutOut");

        walking1 = GameObject.Find("walking1");
        walking2 = GameObject.Find("walking2");
        walking3 = GameObject.Find("walking3");
        walking4 = GameObject.Find("walking4");

        prohibitedTocontrol = new bool[CharacterSelection.selectedCharacters.Length];

        playerObjectRankList = RankingManager.playerObjectRankList;
        howManyPlayers = 0;
        forwardForce = new Vector3(0, 0, 15);
        sidewaysForce = new Vector3(15, 0, 0);
        jumpForce = new Vector3(0, 7, 0);

        //Check the number of players
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Selection values below 10 count as a player. Other values leave the slot marked
            // constrained, so Update's constraint step skips it. Example: values {2, 5, 10, 10}
            // give two players.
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

        //jumping
        jumpcount = new int[4];
        // Jump state has four entries regardless of how many players joined, because the handlers
        // index it by fixed slots 0 to 3.
        allowedtojump = new bool[4];
        for (int i = 0; i < allowedtojump.Length; i++)
        {
            allowedtojump[i] = true;
            Debug.Log(allowedtojump[i]);
        }

        timer1 = 0;
        timer2 = 0;
        timer3 = 0;
        timer4 = 0;

        hasRotatedForwards = new bool[4];
        hasRotatedBackwards = new bool[4];
        hasRotatedToRight = new bool[4];
        hasRotatedToLeft = new bool[4];

        for (int i = 0; i < hasRotatedForwards.Length; i++)
        {
            hasRotatedToRight[i] = false;
            hasRotatedToLeft[i] = false;
            hasRotatedBackwards[i] = false;
            hasRotatedForwards[i] = true;
        }

        // Adding the components is deferred by 0.2 seconds, so it runs after Start.
        // GameManager.player must be filled by then.
        Invoke("addScript", 0.2f);
    }

    void addScript()
    {
        Debug.Log("Sind im Invoke");
        Debug.Log(GameManager.player.Count);

        for (int i = 0; i < GameManager.player.Count; i++)
        {
            Debug.Log("Sind im schleife lan");
            // Finds each registered player's character by the tag at its tagIndex and attaches
            // allowedtojumpscript to it.
            GameObject character = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]);
            character.AddComponent<allowedtojumpscript>();
        }
    }

    void Update()
    {
        // The countdown runs first each frame, so countdownEnded is current before input is
        // checked below.
        timerCountdown += Time.deltaTime;
        doCountdown();


        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                // Finds the character by the tag for its selected value. The constraints freeze Z
                // movement and X and Z rotation, leaving motion in the X-Y plane and turning about
                // Y. They are applied once per slot.
                GameObject mc = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                Rigidbody rb = mc.GetComponent<Rigidbody>();
                if (!constrained[i])
                {
                    rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
                    constrained[i] = true;
                }
            }
        }

        for (int i = 0; i < jumpcount.Length; i++)
        {
            // Two or more jumps turn off allowedtojump for that slot. The handler calls below
            // require that flag, so the whole handler stops, movement included, while it stays
            // false. Nothing in this class sets it back to true.
            if (jumpcount[i] >= 2)
            {
                Debug.Log("Dürfen jetzt nicht mehr hüpfen");
                allowedtojump[i] = false;
            }
        }

        // A slot's handler runs only after the countdown, and only when a character is selected,
        // jumping is allowed, the round is not over and the slot is not eliminated.
        if (countdownEnded == true)
        {
            if (CharacterSelection.selectedCharacters[0] != 10)
            {
                if (allowedtojump[0] && !spelklaar && !prohibitedTocontrol[0])
                {
                    checkInputJoystick_1();
                }
            }
            if (CharacterSelection.selectedCharacters[1] != 10)
            {
                if (allowedtojump[1] && !spelklaar && !prohibitedTocontrol[1])
                {
                    checkInputJoystick_2();
                }
            }
            if (CharacterSelection.selectedCharacters[2] != 10)
            {
                if (allowedtojump[2] && !spelklaar && !prohibitedTocontrol[2])
                {
                    checkInputJoystick_3();
                }
            }
            if (CharacterSelection.selectedCharacters[3] != 10)
            {
                if (allowedtojump[3] && !spelklaar && !prohibitedTocontrol[3])
                {
                    checkInputJoystick_4();
                }
            }
        }

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                GameObject tempCharacter = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                // Left boundary: a character at or beyond x = -10.5 is placed back at -10.5 with y
                // and z kept. Example: x = -11.2 becomes -10.5.
                if (tempCharacter.transform.position.x <= -10.5f)
                {
                    Vector3 tempVec3 = new Vector3(-10.5f, tempCharacter.transform.position.y, tempCharacter.transform.position.z);
                    tempCharacter.transform.position = tempVec3;
                }
            }
        }
    }

    IEnumerator WaitWinner()
    {
        // The Winner emitter is enabled 0.7 seconds after the end branch starts this coroutine,
        // which is after the music parameters were switched.
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("Winner").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
    }

    public void OnTriggerEnter(Collider other)
    {
        // Any tagged collider other than VFX_Object counts as a player hit, once per tag. Its tag is
        // appended, so the list order is the order of elimination.
        if (other.tag != "VFX_Object" && other.tag != "Untagged" && !RankingManager.playerObjectRankList.Contains(other.tag))
        {
            RankingManager.playerObjectRankList.Add(other.tag);
            playerAmmount -= 1;
            Instantiate(cutOut, other.transform.position, Quaternion.identity);
            // A fixed push of 100 along positive x, in the default force mode, is applied to the
            // character that was hit.
            other.GetComponent<Rigidbody>().AddForce(100f, 0, 0);
            Debug.Log("After Check");
        }
        // Matches the collider's tag against each selected slot's tag to find which slot was hit.
        // This runs on every trigger entry, so a repeat entry sets the same flags again.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == other.tag)
                {
                    // Blocks this slot's input from now on. Nothing in this class clears it again,
                    // so its run animation and footsteps stop here.
                    prohibitedTocontrol[i] = true;
                    rbs[i].GetComponent<Animator>().SetBool("run", false);
                    GameObject.Find("walking" + (i + 1)).GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
                }
            }
        }

        bool wasAlreadyInTheList = false;
        // End condition: one or zero counted players left. Each selected slot whose tag is not yet
        // in the list is added after all eliminated tags and gets the winner animation. With one
        // survivor, that survivor is the last entry.
        if (playerAmmount <= 1)
        {
            Debug.Log("Level1");
            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                Debug.Log("Level2");
                if (CharacterSelection.selectedCharacters[i] != 10)
                {
                    wasAlreadyInTheList = false;
                    for (int j = 0; j < playerObjectRankList.Count; j++)
                    {
                        if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == playerObjectRankList[j])
                        {
                            wasAlreadyInTheList = true;
                        }
                    }
                    if (!wasAlreadyInTheList)
                    {
                        playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                        rbs[i].GetComponent<Animator>().SetBool("run", false);
                        rbs[i].GetComponent<Animator>().SetBool("winner", true);

                        // Turns off the footstep emitters of every occupied slot. This repeats for
                        // each survivor added.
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
                }
            }
            // Stops all joystick handlers from the next Update on.
            spelklaar = true;



            // A disabled collider receives no further trigger calls, so new contacts cannot reach
            // this method again.
            GetComponent<Collider>().isTrigger = false;
            GetComponent<Collider>().enabled = false;

            if (!fertigTextDone)
            {
                // Picks one end text from GameManager.endTexte. Random.Range with int arguments
                // excludes the upper bound, so any index from 0 to Length - 1 can be drawn.
                fertigtext.text = GameManager.endTexte[UnityEngine.Random.Range(0, GameManager.endTexte.Length)];
                fertigTextDone = true;

                // Switches the global parameter triggers: the reset one is turned off and the
                // random one is turned on.
                GameObject.Find("ThemeVFXRandomParaReset").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
                GameObject.Find("ThemeVFXRandomPara").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
                StartCoroutine(WaitWinner());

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

            // After GameManager.pastGameDelay seconds, wait starts the fade. 1.5 seconds later
            // NextLvl calls GameManager.pastMinigame, so leaving comes about delay + 1.5 seconds
            // after the end.
            Invoke("wait", GameManager.pastGameDelay);
        }
    }

    void wait()
    {
        // Sets the fade panel's isReady flag first, then schedules NextLvl, so the fade starts
        // before the minigame is left.
        FadePanelAnim.SetBool("isReady", true);
        Invoke("NextLvl", 1.5f);
    }
    void NextLvl()
    {
        GameManager.pastMinigame();
    }

    /// <summary>
    /// Handles slot 0 on each eligible frame. The other three handlers match it except for the slot
    /// index, joystick number, DPad axis name, timer and walking emitter.
    /// </summary>
    private void checkInputJoystick_1()
    {
        // timer1 counts seconds since a d-pad direction was last held and is reset while one is
        // held. After more than 0.3 seconds the run animation and footsteps stop below.
        timer1 += Time.deltaTime;

        // Each press adds an upward impulse of 7, spawns the jump sound prefab at the character
        // and counts toward the two-jump limit checked in Update.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            rbs[0].AddForce(jumpForce, ForceMode.Impulse);
            Vector3 objectPos = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            Instantiate(jump, objectPos, Quaternion.identity);
            jumpcount[0] += 1;
        }

        // Only a full reading of +1 or -1 counts. +1 pushes toward negative x and turns to yaw
        // -90, and -1 pushes toward positive x and turns to yaw 90.
        if (Input.GetAxis("DPadX1") == 1)
        {
            // Adds a velocity change of 15 * deltaTime only while speed is at or below
            // GameManager.maxVelocity. At 60 frames per second that is about 0.25 units per second
            // each frame, and because the check comes before the push, speed can end just over the
            // cap.
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }

            rbs[0].GetComponent<Animator>().SetBool("run", true);
            // Moves the footstep emitter to the character so the sound plays from where it runs.
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer1 = 0;

            Quaternion targetRotationRight = Quaternion.Euler(0f, -90f, 0f);
            // Slerp with 0.1 covers a tenth of the remaining angle each frame. A 180 degree turn
            // moves 18 degrees on the first frame and less on each later frame, so it eases in.
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, targetRotationRight, .1f);
        }
        if (Input.GetAxis("DPadX1") == -1)
        {
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer1 = 0;

            Quaternion targetRotationLeft = Quaternion.Euler(0f, 90f, 0f);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, targetRotationLeft, .1f);
        }
        if (timer1 > 0.3)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            walking1.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
    }

    /// <summary>
    /// Slot 1 version of the handler above, using joystick 2, DPadX2, timer2 and walking2.
    /// </summary>
    private void checkInputJoystick_2()
    {
        timer2 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            rbs[1].AddForce(jumpForce, ForceMode.Impulse);
            Vector3 objectPos = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            Instantiate(jump, objectPos, Quaternion.identity);
            jumpcount[1] += 1;
        }

        if (Input.GetAxis("DPadX2") == 1)
        {
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer2 = 0;

            Quaternion targetRotationRight = Quaternion.Euler(0f, -90f, 0f);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, targetRotationRight, .1f);
        }
        if (Input.GetAxis("DPadX2") == -1)
        {
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }

            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer2 = 0;

            Quaternion targetRotationLeft = Quaternion.Euler(0f, 90f, 0f);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, targetRotationLeft, .1f);
        }
        if (timer2 > 0.3)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            walking2.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
    }

    /// <summary>
    /// Slot 2 version, using joystick 3, DPadX3, timer3 and walking3.
    /// </summary>
    private void checkInputJoystick_3()
    {
        timer3 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            rbs[2].AddForce(jumpForce, ForceMode.Impulse);
            Vector3 objectPos = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            Instantiate(jump, objectPos, Quaternion.identity);
            jumpcount[2] += 1;
        }

        if (Input.GetAxis("DPadX3") == 1)
        {
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }

            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer3 = 0;

            Quaternion targetRotationRight = Quaternion.Euler(0f, -90f, 0f);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, targetRotationRight, .1f);
        }
        if (Input.GetAxis("DPadX3") == -1)
        {
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }

            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer3 = 0;

            Quaternion targetRotationLeft = Quaternion.Euler(0f, 90f, 0f);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, targetRotationLeft, .1f);
        }
        if (timer3 > 0.3)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            walking3.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
    }

    /// <summary>
    /// Slot 3 version, using joystick 4, DPadX4, timer4 and walking4.
    /// </summary>
    private void checkInputJoystick_4()
    {
        timer4 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            rbs[3].AddForce(jumpForce, ForceMode.Impulse);
            Vector3 objectPos = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            Instantiate(jump, objectPos, Quaternion.identity);
            jumpcount[3] += 1;
        }

        if (Input.GetAxis("DPadX4") == 1)
        {
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }

            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer4 = 0;

            Quaternion targetRotationRight = Quaternion.Euler(0f, -90f, 0f);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, targetRotationRight, .1f);
        }
        if (Input.GetAxis("DPadX4") == -1)
        {
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }

            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            timer4 = 0;

            Quaternion targetRotationLeft = Quaternion.Euler(0f, 90f, 0f);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, targetRotationLeft, .1f);
        }
        if (timer4 > 0.3)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            walking4.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }
    }

    void doCountdown()
    {
        // Works on the whole-second part of the timer. From 4.0 seconds on the countdown is over
        // and its text is cleared.
        if ((int)timerCountdown > 3)
        {
            countdownEnded = true;
            countdown.text = string.Empty;
        }
        if ((int)timerCountdown < 3)
        {
            // Shows 4 minus the time, truncated: at 0.5 s it shows 3, at 1.2 s it shows 2 and at
            // 2.5 s it shows 1.
            countdown.text = string.Empty + (int)(4 - timerCountdown);
        }
        if ((int)timerCountdown == 3)
        {
            countdown.text = "START";
            // Runs on every frame from 3.0 to 3.99 seconds. The emitter is enabled, not toggled,
            // so the repeats leave it on.
            GameObject.Find("ThemeVFXRandom").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }
    }
}
