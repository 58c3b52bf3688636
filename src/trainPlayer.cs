/*
 * Runs a train minigame for up to four controller slots. After a three-second countdown, each
 * active player walks along X with the D-pad and presses the first button to jump toward the
 * train. Entering this object's trigger appends the player's tag to
 * RankingManager.playerObjectRankList, adds 5 minus trainsLeftForNextLevel to their score and
 * destroys them. While trainMovement.trainReset is true, players who have not boarded regain their
 * jump and go back to their spawn points. The round ends when every active player has boarded or
 * trainsLeftForNextLevel reaches 5; both paths reverse the ranking and call
 * GameManager.pastMinigame.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

public class trainPlayer : MonoBehaviour
{
    public Animator FadePanelAnim;
    private float timer = 0;
    /// <summary>
    /// Holds the array that SpawnPlayers.rb refers to when this component is created, before Start
    /// runs. Index i is the body of controller slot i, matching the slot indexes of
    /// CharacterSelection.selectedCharacters.
    /// </summary>
    Rigidbody[] rbs = SpawnPlayers.rb;
    float jumpStrength = 800f;
    float howFarUp = 450f;
    Vector3 jumpForce;
    Vector3 noVelocity;
    /// <summary>
    /// Static, so Start resets it. Once it equals 5, Update closes the round. OnTriggerEnter scores
    /// 5 minus it, so boarding at 0 earns 5 points and boarding at 3 earns 2.
    /// </summary>
    public static int trainsLeftForNextLevel = 0;

    bool startNextLevel = false;
    bool everybodyHasCompleted = false;
    /// <summary>
    /// Counted in Start as the slots whose selected value is below 10. Update compares the ranking
    /// list's size to it to detect that everyone has boarded.
    /// </summary>
    int howManyPlayers = 0;
    float startTimer = 0f;
    int startTimerInt = 0;
    public Text startTimerText, fertigText;
    bool fertigTextDone = false;
    /// <summary>
    /// Seconds since each slot last got an accepted D-pad push. Past 0.1 the run animation and
    /// walking sound stop.
    /// </summary>
    float timer1 = 0f;
    float timer2 = 0f;
    float timer3 = 0f;
    float timer4 = 0f;
    Vector3 sideWaysForce = new Vector3(1f, 0f, 0f);
    Vector3[] respawnPositions = new Vector3[4];
    /// <summary>
    /// True means the slot's joystick is not polled. A jump sets it, Start sets it for slots of 10
    /// or more, and the trainReset block clears it for active slots.
    /// </summary>
    bool[] hasPressed = new bool[4] { false, false, false, false };
    /// <summary>
    /// Set when a slot's player enters the trigger and never cleared here, so a boarded player is
    /// never polled again.
    /// </summary>
    bool[] hasReachedTrigger = new bool[4] { false, false, false, false };

    private GameObject walking1, walking2, walking3, walking4, jump;

    bool gleis1Sound = false;
    float gleis1SoundTimer = 0f;

    void Start()
    {
        walking1 = GameObject.Find("walking1");
        walking2 = GameObject.Find("walking2");
        walking3 = GameObject.Find("walking3");
        walking4 = GameObject.Find("walking4");
        GameObject.Find("GameBoardResetPara").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
        jump = Resources.Load<GameObject>("Sounds/JumpSound");
        // The static ranking list must start empty, because Update ends the round as soon as its
        // count equals howManyPlayers.
        RankingManager.playerObjectRankList.Clear();
        // Upward 450 and forward (Z) 800, added once per jump with the default force mode.
        jumpForce = new Vector3(0f, howFarUp, jumpStrength);
        GameObject skriptController = GameObject.Find("SpawnPlayersTrain");
        SpawnPlayers skript = skriptController.GetComponent<SpawnPlayers>();
        startNextLevel = false;
        everybodyHasCompleted = false;
        // Replaces the four-entry array with the spawner's positions; the respawn step in Update
        // indexes it by slot.
        respawnPositions = skript.spawnPositions;
        // Static fields keep their value across instances, so the count restarts at zero here.
        trainsLeftForNextLevel = 0;
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Values below 10 count as players; 10 and above count as no player.
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                howManyPlayers += 1;
            }
        }

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Marking inactive slots as already pressed keeps Update from polling their joysticks.
            if (CharacterSelection.selectedCharacters[i] >= 10)
            {
                this.hasPressed[i] = true;
            }
        }

        timer1 = 0f;
        timer2 = 0f;
        timer3 = 0f;
        timer4 = 0f;
        GameObject.Find("bot2").GetComponent<Animator>().SetBool("standing", true);
        GameObject.Find("bot1").GetComponent<Animator>().SetBool("run", true);
        // The loud track sound plays during the countdown. Update swaps the two emitters once
        // START is shown.
        GameObject.Find("TrainTrackObject").GetComponent<StudioEventEmitter>().enabled = false;
        GameObject.Find("TrainTrackLoud").GetComponent<StudioEventEmitter>().enabled = true;
    }

    void Update()
    {
        bool playerWon = false;
        // Joysticks are polled only once this exceeds 2 seconds. A respawn zeroes it, so respawned
        // players wait 2 seconds before they can move.
        timer += Time.deltaTime;
        gleis1SoundTimer += Time.deltaTime;
        if (trainsLeftForNextLevel == 5)
        {
            startNextLevel = true;
        }

        // Every active player has boarded. Entries were appended in boarding order, so the reverse
        // puts the last boarder first. With no active players this holds at once, since Start
        // cleared the list. Not after the fifth train, whose ranking below completes the list.
        if (RankingManager.playerObjectRankList.Count == howManyPlayers && !everybodyHasCompleted)
        {
            Debug.Log("Wir haben mit Adrians super Methode gestartet");
            RankingManager.playerObjectRankList.Reverse();
            // Only this path sets trainLevelPlayed; the fifth-train path below does not.
            GameManager.trainLevelPlayed = true;
            GameManager.pastMinigame();
        }

        // gleis1SoundTimer is zeroed every frame while START shows (startTimer 3 to 4). This
        // emitter therefore turns on about one second later, near startTimer 5, and is re-enabled
        // every frame after that.
        if (gleis1SoundTimer >= 1 && gleis1Sound)
        {
            Debug.Log("Sind hier drinne");
            GameObject.Find("Gleis1SoundTrigger").GetComponent<StudioEventEmitter>().enabled = true;

        }

        startTimer += Time.deltaTime;

        // Truncation gives 3, 2 and 1 during the first three seconds, 0 from 3 to 4 seconds, and
        // negative values afterwards.
        startTimerInt = 3 - (int)startTimer;

        // trainReset is read every frame, so this block repeats on each frame it stays true.
        if (trainMovement.trainReset == true)
        {
            Debug.Log("REACHED IT");
            // Net effect: slots below 10 get their jump back and slots above 10 stay blocked. A
            // value of exactly 10 is skipped and keeps the true set in Start.
            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                if (CharacterSelection.selectedCharacters[i] != 10)
                {
                    hasPressed[i] = false;
                    Debug.Log("SInd in der unter REACHED IT");
                    if (CharacterSelection.selectedCharacters[i] >= 10)
                    {
                        Debug.Log("Deactiated player at; " + i);
                        hasPressed[i] = true;
                    }
                }
            }

            Debug.Log("Sind nach der Falsesetzmethode");

            // Each active player whose tag is not yet ranked is put back upright and at rest.
            // Zeroing timer then blocks input for 2 seconds.
            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                Debug.Log("Sind in der for");
                if (CharacterSelection.selectedCharacters[i] < 10)
                {
                    for (int j = 0; j < RankingManager.playerObjectRankList.Count; j++)
                    {
                        if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == RankingManager.playerObjectRankList[j])
                        {
                            playerWon = true;
                            Debug.Log("Sind in der winnertrue");
                        }
                    }
                    if (!playerWon)
                    {
                        Debug.Log("Sind in der winenrfalse");
                        // respawnPositions came from SpawnPlayers.spawnPositions in Start, indexed
                        // by slot.
                        rbs[i].transform.position = respawnPositions[i];
                        rbs[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                        rbs[i].velocity = Vector3.zero;
                        rbs[i].angularVelocity = Vector3.zero;
                        timer = 0f;
                        Debug.Log("Sind hinter der Respawnmethode ");
                    }
                }

                // Cleared after every slot so one boarded player does not count the next slot as
                // boarded.
                playerWon = false;
            }
        }

        bool wasAlreadyInTheList = false;
        // During the countdown the text shows 3, 2, 1; START appears at 0, and the text is blank
        // once the value goes negative.
        if (startTimerInt > 0)
        {
            startTimerText.text = startTimerInt + "";
        }
        else if (startTimerInt == 0)
        {
            startTimerText.text = "START";
            Debug.Log("Sind hier drinne 1");

            gleis1Sound = true;
            gleis1SoundTimer = 0f;
            Debug.Log("gleis1Sound: " + gleis1Sound + " gleisTimer: " + gleis1SoundTimer);

            GameObject.Find("TrainTrackObject").GetComponent<StudioEventEmitter>().enabled = true;
            GameObject.Find("TrainTrackLoud").GetComponent<StudioEventEmitter>().enabled = false;
        }
        else
        {
            startTimerText.text = string.Empty;

            // A slot is polled only while it has neither jumped since the last reset nor boarded.
            if (timer > 2f)
            {
                if (!hasPressed[0] && !hasReachedTrigger[0])
                {
                    checkInputJoystick_1();
                }
                if (!hasPressed[1] && !hasReachedTrigger[1])
                {
                    checkInputJoystick_2();
                }
                if (!hasPressed[2] && !hasReachedTrigger[2])
                {
                    checkInputJoystick_3();
                }
                if (!hasPressed[3] && !hasReachedTrigger[3])
                {
                    checkInputJoystick_4();
                }
            }
        }

        // Runs once. Players who never boarded are appended after the boarders in slot order.
        // After the reverse they come first, last slot leading, and the boarders follow from last
        // to first.
        if (startNextLevel == true && !everybodyHasCompleted)
        {
            everybodyHasCompleted = true;
            // Ranks players who never boarded: any active slot whose tag is missing from the list
            // is added now.
            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                if (CharacterSelection.selectedCharacters[i] < 10)
                {
                    wasAlreadyInTheList = false;
                    for (int j = 0; j < RankingManager.playerObjectRankList.Count; j++)
                    {
                        if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == RankingManager.playerObjectRankList[j])
                        {
                            Debug.Log("REACH 1");
                            wasAlreadyInTheList = true;
                        }
                    }

                    if (wasAlreadyInTheList == false)
                    {
                        Debug.Log("REACH 2");
                        RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                    }

                }
            }
            Debug.Log("Wir haben mit der anderen Methode gestartet");
            RankingManager.playerObjectRankList.Reverse();
            // Sets the track emitters to the same state as at START.
            GameObject.Find("TrainTrackObject").GetComponent<StudioEventEmitter>().enabled = true;
            GameObject.Find("TrainTrackLoud").GetComponent<StudioEventEmitter>().enabled = false;
            // wait starts the fade after GameManager.pastGameDelay seconds, and NextLvl follows
            // 1.2 seconds after that.
            Invoke("wait", GameManager.pastGameDelay);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        string tag1 = other.tag;
        // Matches the tag against every character tag, not only selected ones. A match appends it
        // to the ranking and destroys the first object found with that tag.
        for (int i = 0; i < CharacterSelection.myCharactersTags.Count; i++)
        {
            if (CharacterSelection.myCharactersTags[i] == tag1)
            {
                Debug.Log("hallo");
                RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[i]);

                Debug.Log("added ");
                // Example: with trainsLeftForNextLevel at 1, this adds 4 to the player's
                // temporaryScore.
                GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[i]).temporaryScore += 5 - trainsLeftForNextLevel;

                Debug.Log("bin ");
                Destroy(GameObject.FindWithTag(CharacterSelection.myCharactersTags[i]));
                Debug.Log(" ein Debug");
                Debug.Log(other.tag + " :" + GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[i]).temporaryScore);
            }
        }
        // Marks the slot that owns the tag, so Update stops polling it.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == other.tag)
                {
                    hasReachedTrigger[i] = true;
                }
            }
        }
    }

    /// <summary>
    /// Handles one frame of input for slot 0 on joystick 1, using DPadX1 and DPadY1, timer1 and
    /// walking1.
    /// </summary>
    void checkInputJoystick_1()
    {
        timer1 += Time.deltaTime;

        // Each polled frame clears the jump flag and locks Z position, so the player can move only
        // along X.
        rbs[0].GetComponent<Animator>().SetBool("jump1", false);
        rbs[0].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;

        // A jump frees Z and sets hasPressed, so Update stops calling this method and the Z lock
        // is not reapplied. The lock returns only after trainReset clears hasPressed.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            rbs[0].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            rbs[0].AddForce(jumpForce);
            rbs[0].GetComponent<Animator>().SetBool("jump1", true);
            hasPressed[0] = true;
            Debug.Log("Push1");
            Vector3 posi = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            // Spawns the JumpSound prefab loaded in Start at the player's position.
            Instantiate(jump, posi, Quaternion.identity);
        }
        // Only an axis value of exactly 1 or -1 counts; partial deflection is ignored.
        if (Input.GetAxis("DPadX1") == 1f)
        {
            // The cap is checked before the push, so speed can end up to 1 above it. Example: with
            // maxVelocity 5 and a body moving at 4.5 along X, the push gives 5.5. The magnitude
            // includes vertical speed.
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(sideWaysForce, ForceMode.VelocityChange);
                rbs[0].GetComponent<Animator>().SetBool("run", true);
                // Moves the walking sound object to the player so the footsteps play at the
                // player's position.
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                walking1.GetComponent<StudioEventEmitter>().enabled = true;

                // Zeroing timer1 keeps the run animation and walking sound on; they stop 0.1
                // seconds after the last accepted push.
                timer1 = 0f;
            }

            // The turn happens even when the cap blocks the push, covering 10% of the remaining
            // angle toward yaw 90 each frame.
            Quaternion target = Quaternion.Euler(0, 90, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
        }

        if (Input.GetAxis("DPadX1") == -1f)
        {
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(-sideWaysForce, ForceMode.VelocityChange);
                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
                walking1.GetComponent<StudioEventEmitter>().enabled = true;

                timer1 = 0f;
            }

            Quaternion target = Quaternion.Euler(0, -90, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
        }

        // Up on the D-pad only turns the player toward yaw 0; it applies no force.
        if (Input.GetAxis("DPadY1") == 1f)
        {
            Quaternion target = Quaternion.Euler(0, 0, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
        }

        // Runs every polled frame, so the animation and sound stay off until another accepted push
        // zeroes timer1.
        if (timer1 > 0.1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            walking1.GetComponent<StudioEventEmitter>().enabled = false;
        }

    }

    /// <summary>
    /// Same steps as checkInputJoystick_1, for slot 1 on joystick 2 with DPadX2, DPadY2, timer2 and
    /// walking2.
    /// </summary>
    void checkInputJoystick_2()
    {
        timer2 += Time.deltaTime;

        rbs[1].GetComponent<Animator>().SetBool("jump1", false);
        rbs[1].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;

        // Jumping frees Z and sets hasPressed[1], which ends polling for this slot until
        // trainReset.
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            rbs[1].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            rbs[1].AddForce(jumpForce);
            rbs[1].GetComponent<Animator>().SetBool("jump1", true);
            hasPressed[1] = true;
            Debug.Log("Push2");
            Vector3 posi = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            Instantiate(jump, posi, Quaternion.identity);
        }
        if (Input.GetAxis("DPadX2") == 1f)
        {
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(sideWaysForce, ForceMode.VelocityChange);
                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                walking2.GetComponent<StudioEventEmitter>().enabled = true;

                timer2 = 0f;
            }
            Quaternion target = Quaternion.Euler(0, 90, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);

        }

        if (Input.GetAxis("DPadX2") == -1f)
        {
            // Checked before the push, so speed can exceed GameManager.maxVelocity by up to 1.
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-sideWaysForce, ForceMode.VelocityChange);
                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
                walking2.GetComponent<StudioEventEmitter>().enabled = true;
                timer2 = 0f;
            }

            Quaternion target = Quaternion.Euler(0, -90, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
        }

        if (Input.GetAxis("DPadY2") == 1f)
        {
            Quaternion target = Quaternion.Euler(0, 0, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
        }

        // Stops the run animation and walking2 sound 0.1 seconds after the last accepted push.
        if (timer2 > 0.1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            walking2.GetComponent<StudioEventEmitter>().enabled = false;
        }

    }

    /// <summary>
    /// Same steps as checkInputJoystick_1, for slot 2 on joystick 3 with DPadX3, DPadY3, timer3 and
    /// walking3.
    /// </summary>
    void checkInputJoystick_3()
    {

        timer3 += Time.deltaTime;

        rbs[2].GetComponent<Animator>().SetBool("jump1", false);
        rbs[2].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;

        // Jumping frees Z and sets hasPressed[2], which ends polling for this slot until
        // trainReset.
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {

            rbs[2].GetComponent<Animator>().SetBool("run", false);
            rbs[2].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            rbs[2].AddForce(jumpForce);
            rbs[2].GetComponent<Animator>().SetBool("jump1", true);
            hasPressed[2] = true;
            Debug.Log("Push3");
            Vector3 posi = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            Instantiate(jump, posi, Quaternion.identity);
        }
        if (Input.GetAxis("DPadX3") == 1f)
        {
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(sideWaysForce, ForceMode.VelocityChange);
                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                walking3.GetComponent<StudioEventEmitter>().enabled = true;
                timer3 = 0f;
            }

            // Turns 10% of the remaining angle per frame even when the speed cap blocks the push.
            Quaternion target = Quaternion.Euler(0, 90, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
        }

        if (Input.GetAxis("DPadX3") == -1f)
        {
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(-sideWaysForce, ForceMode.VelocityChange);
                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
                walking3.GetComponent<StudioEventEmitter>().enabled = true;

                timer3 = 0f;
            }

            Quaternion target = Quaternion.Euler(0, -90, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
        }

        if (Input.GetAxis("DPadY3") == 1f)
        {
            Quaternion target = Quaternion.Euler(0, 0, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
        }

        // Stops the run animation and walking3 sound 0.1 seconds after the last accepted push.
        if (timer3 > 0.1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            walking3.GetComponent<StudioEventEmitter>().enabled = false;
        }

    }

    /// <summary>
    /// Same steps as checkInputJoystick_1, for slot 3 on joystick 4 with DPadX4, DPadY4, timer4 and
    /// walking4.
    /// </summary>
    void checkInputJoystick_4()
    {
        timer4 += Time.deltaTime;

        rbs[3].GetComponent<Animator>().SetBool("jump1", false);
        rbs[3].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;

        // Jumping frees Z and sets hasPressed[3], which ends polling for this slot until
        // trainReset.
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            rbs[3].constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            rbs[3].AddForce(jumpForce);
            rbs[3].GetComponent<Animator>().SetBool("jump1", true);
            hasPressed[3] = true;
            Debug.Log("Push4");
            Vector3 posi = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            Instantiate(jump, posi, Quaternion.identity);
        }
        if (Input.GetAxis("DPadX4") == 1f)
        {
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(sideWaysForce, ForceMode.VelocityChange);
                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                walking4.GetComponent<StudioEventEmitter>().enabled = true;


                timer4 = 0f;
            }

            Quaternion target = Quaternion.Euler(0, 90, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
        }

        if (Input.GetAxis("DPadX4") == -1f)
        {
            // Checked before the push, so speed can exceed GameManager.maxVelocity by up to 1.
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(-sideWaysForce, ForceMode.VelocityChange);
                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
                walking4.GetComponent<StudioEventEmitter>().enabled = true;
                timer4 = 0f;
            }

            Quaternion target = Quaternion.Euler(0, -90, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
        }

        if (Input.GetAxis("DPadY4") == 1f)
        {
            Quaternion target = Quaternion.Euler(0, 0, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
        }

        // Stops the run animation and walking4 sound 0.1 seconds after the last accepted push.
        if (timer4 > 0.1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            walking4.GetComponent<StudioEventEmitter>().enabled = false;
        }

    }

    /// <summary>
    /// Invoked from Update on the fifth-train path. It sets the fade panel's isReady flag and calls
    /// NextLvl 1.2 seconds later.
    /// </summary>
    void wait()
    {
        FadePanelAnim.SetBool("isReady", true);
        Invoke("NextLvl", 1.2f);
    }

    /// <summary>
    /// Leaves the minigame through GameManager.pastMinigame, the same call Update makes when every
    /// player has boarded.
    /// </summary>
    void NextLvl()
    {
        GameManager.pastMinigame();
    }

}
