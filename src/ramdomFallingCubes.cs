/*
 * Runs a four-player button-mashing minigame. After a three-second countdown, each press of button
 * 0 by an active player spawns bricks at that player's spawn point and counts toward
 * howMayPresses. Reaching that count drops the player's part with a Rigidbody, enables a cheer
 * sound, starts a jump animation and appends the player's tag to
 * RankingManager.playerObjectRankList. Slots whose selected character is 10 count as finished from
 * the start. Once all four are finished, WaitForDrop and WaitForNextLevel run, and the latter
 * fades out and calls NextLvl, which reverses the ranking and hands over to
 * GameManager.pastMinigame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ramdomFallingCubes : MonoBehaviour
{
    /// <summary>
    /// These are the brick prefabs. Spawning picks indices 0 to 2, so the array needs at least
    /// three entries.
    /// </summary>
    public GameObject[] ziegelsteine = new GameObject[3];
    /// <summary>
    /// There is one part per player. Each starts hidden and drops into place when its player
    /// finishes.
    /// </summary>
    public GameObject part1;
    public GameObject part2;
    public GameObject part3;
    public GameObject part4;

    /// <summary>
    /// This is the loop count per press. Each pass spawns two bricks, so one press spawns six
    /// bricks while the player is unfinished.
    /// </summary>
    private int howManyZiegelsteine = 3;
    public Transform spawnPlayer1;
    public Transform spawnPlayer2;
    public Transform spawnPlayer3;
    public Transform spawnPlayer4;
    /// <summary>
    /// Vector3 is a struct, so these are copies taken at Start; moving a spawn transform later does
    /// not change where bricks appear.
    /// </summary>
    private Vector3 startPositionPlayer1;
    private Vector3 startPositionPlayer2;
    private Vector3 startPositionPlayer3;
    private Vector3 startPositionPlayer4;

    /// <summary>
    /// This is the number of presses needed to finish. Each press adds one to that player's
    /// counter.
    /// </summary>
    private int howMayPresses = 100;
    /// <summary>
    /// This is the rest height for the parts: a part that falls below it is snapped back onto its
    /// target.
    /// </summary>
    private float targetY = -0.3f;
    /// <summary>
    /// Indices 0 to 3 match players 1 to 4 and the slots of CharacterSelection.selectedCharacters.
    /// </summary>
    private bool[] hasFinished = new bool[4];
    /// <summary>
    /// Keeps each player from being added to the ranking list more than once.
    /// </summary>
    private bool[] hasAddedPlayer = new bool[4];
    /// <summary>
    /// Each target keeps its part's x and z from Start, with y replaced by targetY.
    /// </summary>
    private Vector3 target1, target2, target3, target4;

    private int counterPlayer1, counterPlayer2, counterPlayer3, counterPlayer4;

    /// <summary>
    /// startTimerInt counts down 3, 2, 1, stays at 0 for one second, then goes negative once input
    /// opens.
    /// </summary>
    float startTimer;
    int startTimerInt;
    public Text startTimerText;
    public Text fertigText;
    public Animator FadePanelAnim;

    /// <summary>
    /// Each player's timer measures the time since that player's brick sound was started. After 1.3
    /// seconds, the matching emitter is switched off.
    /// </summary>
    float brickTimer1, brickTimer2, brickTimer3, brickTimer4;

    /// <summary>
    /// Set by a press that starts a brick sound. While a flag is set, further presses do not
    /// restart that player's timer.
    /// </summary>
    bool soundPressed1, soundPressed2, soundPressed3, soundPressed4;

    /// <summary>
    /// Set by WaitForNextLevel. After that, only the snapping block at the end of Update runs.
    /// </summary>
    private bool ischpferti;
    bool koinDegschdMe;
    void Start()
    {
        koinDegschdMe = false;

        // The brick sound emitters start disabled. Update enables one per press and disables it
        // again 1.3 seconds later.
        GameObject.Find("SoundPlayer1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        GameObject.Find("SoundPlayer2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        GameObject.Find("SoundPlayer3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        GameObject.Find("SoundPlayer4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;


        startPositionPlayer1 = new Vector3(spawnPlayer1.transform.position.x, spawnPlayer1.transform.position.y, spawnPlayer1.transform.position.z);
        startPositionPlayer2 = new Vector3(spawnPlayer2.transform.position.x, spawnPlayer2.transform.position.y, spawnPlayer2.transform.position.z);
        startPositionPlayer3 = new Vector3(spawnPlayer3.transform.position.x, spawnPlayer3.transform.position.y, spawnPlayer3.transform.position.z);
        startPositionPlayer4 = new Vector3(spawnPlayer4.transform.position.x, spawnPlayer4.transform.position.y, spawnPlayer4.transform.position.z);

        // These targets are read while the parts are still active, before they are hidden below.
        target1 = new Vector3(part1.transform.position.x, targetY, part1.transform.position.z);
        target2 = new Vector3(part2.transform.position.x, targetY, part2.transform.position.z);
        target3 = new Vector3(part3.transform.position.x, targetY, part3.transform.position.z);
        target4 = new Vector3(part4.transform.position.x, targetY, part4.transform.position.z);

        // Parts stay hidden until their player finishes or, for slots equal to 10, until
        // WaitForDrop runs.
        part1.SetActive(false);
        part2.SetActive(false);
        part3.SetActive(false);
        part4.SetActive(false);

        // selectedCharacters must have no more than four entries, since both flag arrays hold
        // four.
        for (int d = 0; d < CharacterSelection.selectedCharacters.Length; d++)
        {
            hasFinished[d] = false;
            hasAddedPlayer[d] = false;
            // A slot equal to 10 counts as finished and already ranked, so it takes no input and
            // never enters the ranking list.
            if (CharacterSelection.selectedCharacters[d] == 10)
            {
                hasFinished[d] = true;
                hasAddedPlayer[d] = true;

                
            }
            Debug.Log(hasFinished[d]);
        }
        
        
    }

    void Update()
    {
        // The game logic runs only until ischpferti is set; after that, only the snapping block
        // after this one runs.
        if (!ischpferti)
        {
            // All four timers run from scene start; a press resets only the presser's own timer.
            brickTimer1 += Time.deltaTime;
            brickTimer2 += Time.deltaTime;
            brickTimer3 += Time.deltaTime;
            brickTimer4 += Time.deltaTime;

            startTimer += Time.deltaTime;
            // Example: at startTimer 0.5 this gives 3, at 2.5 it gives 1, at 3.4 it gives 0, and
            // from 4.0 on it is -1 or lower.
            startTimerInt = 3 - ((int)startTimer);



            // While the flag is set, the emitter is found by name and enabled each frame. The
            // check below turns it off once 1.3 seconds have passed since the press that started
            // it.
            if (soundPressed1)
            {
                GameObject.Find("SoundPlayer1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            }
            // With no recent press, this branch disables the emitter again every frame once the
            // timer has passed 1.3 seconds.
            if (brickTimer1 > 1.3f)
            {
                soundPressed1 = false;
                GameObject.Find("SoundPlayer1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }
            // Players 2 to 4 repeat the same enable and disable pattern with their own flag, timer
            // and SoundPlayer object.
            if (soundPressed2)
            {
                GameObject.Find("SoundPlayer2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            }
            if (brickTimer2 > 1.3f)
            {
                soundPressed2 = false;
                GameObject.Find("SoundPlayer2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }
            if (soundPressed3)
            {
                GameObject.Find("SoundPlayer3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            }
            if (brickTimer3 > 1.3f)
            {
                soundPressed3 = false;
                GameObject.Find("SoundPlayer3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }
            if (soundPressed4)
            {
                GameObject.Find("SoundPlayer4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            }
            if (brickTimer4 > 1.3f)
            {
                soundPressed4 = false;
                GameObject.Find("SoundPlayer4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }

            // The text shows 3, 2 and 1, then START for one second. Input is read only in the
            // final branch.
            if (startTimerInt > 0)
            {
                startTimerText.text = startTimerInt.ToString();
            }
            else if (startTimerInt == 0)
            {
                startTimerText.text = "START";
                // The music emitter is enabled in every frame of the START second, not just once.
                GameObject.Find("AnbauValviVoTrack").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
            }
            else
            {
                // Once startTimerInt goes negative, the countdown text is cleared and button
                // presses start to count.
                startTimerText.text = string.Empty;

                // A slot of 10 or more skips this player's input entirely.
                if (CharacterSelection.selectedCharacters[0] < 10)
                {
                    // GetKeyDown is true only in the frame the button goes down, so holding the
                    // button counts as one press.
                    if (Input.GetKeyDown(KeyCode.Joystick1Button0))
                    {
                        // Example: one press runs three passes of two Instantiate calls, spawning
                        // six bricks, each chosen at random from prefabs 0 to 2.
                        for (int i = 0; i < howManyZiegelsteine; i++)
                        {
                            if (!hasFinished[0])
                            {
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer1, Quaternion.identity);
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer1, Quaternion.identity);

                                // Only the first press in a sound window resets the timer, so
                                // rapid presses do not stretch the 1.3-second window.
                                if (!soundPressed1)
                                {
                                    brickTimer1 = 0;
                                    soundPressed1 = true;
                                }

                            }

                        }
                        // The counter keeps counting after the goal is reached; only brick
                        // spawning is gated by hasFinished.
                        counterPlayer1++;
                        Debug.Log(counterPlayer1 + "----1");
                        // With howMayPresses at 100, the 100th press finishes player 1.
                        if (counterPlayer1 >= howMayPresses)
                        {
                            part1.SetActive(true);
                            // A new Rigidbody uses gravity by default, so the part falls until the
                            // snap below catches it at targetY.
                            part1.AddComponent<Rigidbody>();
                            GameObject.Find("Yippie1").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                            // Finds the player's character by the tag stored for the selected
                            // character index and sets its jump1 flag.
                            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[0]]).GetComponent<Animator>().SetBool("jump1", true);
                            hasFinished[0] = true;
                            if (!hasAddedPlayer[0])
                            {
                                // Entries go in finish order; NextLvl reverses the list later.
                                RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[0]]);
                                hasAddedPlayer[0] = true;
                            }


                        }
                    }
                }
                // Players 2 to 4 mirror player 1, each with their own joystick, counter, spawn
                // point, part, cheer emitter and selectedCharacters slot.
                if (CharacterSelection.selectedCharacters[1] < 10)
                {
                    if (Input.GetKeyDown(KeyCode.Joystick2Button0))
                    {

                        for (int i = 0; i < howManyZiegelsteine; i++)
                        {
                            if (!hasFinished[1])
                            {
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer2, Quaternion.identity);
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer2, Quaternion.identity);

                                if (!soundPressed2)
                                {
                                    brickTimer2 = 0;
                                    soundPressed2 = true;
                                }

                            }

                        }
                        counterPlayer2++;
                        Debug.Log(counterPlayer2 + "----2");
                        if (counterPlayer2 >= howMayPresses)
                        {
                            hasFinished[1] = true;
                            part2.SetActive(true);
                            part2.AddComponent<Rigidbody>();
                            GameObject.Find("Yippie2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[1]]).GetComponent<Animator>().SetBool("jump1", true);
                            if (!hasAddedPlayer[1])
                            {
                                RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[1]]);
                                hasAddedPlayer[1] = true;
                            }
                        }
                    }
                }
                if (CharacterSelection.selectedCharacters[2] < 10)
                {
                    if (Input.GetKeyDown(KeyCode.Joystick3Button0))
                    {
                        for (int i = 0; i < howManyZiegelsteine; i++)
                        {
                            if (!hasFinished[2])
                            {
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer3, Quaternion.identity);
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer3, Quaternion.identity);

                                if (!soundPressed3)
                                {
                                    brickTimer3 = 0;
                                    soundPressed3 = true;
                                }

                            }

                        }
                        counterPlayer3++;
                        Debug.Log(counterPlayer3 + "----3");
                        if (counterPlayer3 >= howMayPresses)
                        {
                            hasFinished[2] = true;
                            part3.SetActive(true);
                            part3.AddComponent<Rigidbody>();
                            GameObject.Find("Yippie3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[2]]).GetComponent<Animator>().SetBool("jump1", true);
                            if (!hasAddedPlayer[2])
                            {
                                RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[2]]);
                                hasAddedPlayer[2] = true;
                            }
                        }
                    }
                }
                // Player 4's check encloses both its input block and the ranking log loop below.
                if (CharacterSelection.selectedCharacters[3] < 10)
                {
                    if (Input.GetKeyDown(KeyCode.Joystick4Button0))
                    {
                        for (int i = 0; i < howManyZiegelsteine; i++)
                        {
                            if (!hasFinished[3])
                            {
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer4, Quaternion.identity);
                                Instantiate(ziegelsteine[UnityEngine.Random.Range(0, 3)], startPositionPlayer4, Quaternion.identity);

                                if (!soundPressed4)
                                {
                                    brickTimer4 = 0;
                                    soundPressed4 = true;
                                }

                            }

                        }
                        counterPlayer4++;
                        Debug.Log(counterPlayer4 + "----4");
                        if (counterPlayer4 >= howMayPresses)
                        {
                            hasFinished[3] = true;
                            part4.SetActive(true);
                            part4.AddComponent<Rigidbody>();
                            GameObject.Find("Yippie4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[3]]).GetComponent<Animator>().SetBool("jump1", true);
                            if (!hasAddedPlayer[3])
                            {
                                RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[3]]);
                                hasAddedPlayer[3] = true;
                            }
                        }
                    }

                    // Because this loop sits inside player 4's slot check, the ranking list is
                    // logged every frame only when that slot is below 10.
                    for (int i = 0; i < RankingManager.playerObjectRankList.Count; i++)
                    {
                        Debug.Log(RankingManager.playerObjectRankList[i]);
                    }
                }

                // A falling part is caught by snapping it to its fixed target, which also restores
                // its x and z from Start.
                if (part1.transform.position.y < targetY)
                {
                    part1.transform.position = target1;
                }
                if (part2.transform.position.y < targetY)
                {
                    part2.transform.position = target2;
                }
                if (part3.transform.position.y < targetY)
                {
                    part3.transform.position = target3;
                }
                if (part4.transform.position.y < targetY)
                {
                    part4.transform.position = target4;
                }

                // Slots equal to 10 are already finished from Start, so only the active players
                // need to reach the goal.
                if (hasFinished[0] && hasFinished[1] && hasFinished[2] && hasFinished[3])
                {
                    // Endtext und Abschluss werden einmal angestoßen; ohne das Flag käme in jedem
                    // Frame bis ischpferti ein neuer Zufallstext und ein neues Paar Coroutinen.
                    if (!koinDegschdMe)
                    {
                        // For a non-empty endTexte, Random.Range with int bounds gives an index
                        // from 0 to Length - 1.
                        fertigText.text = GameManager.endTexte[Random.Range(0, GameManager.endTexte.Length)];
                        koinDegschdMe = true;
                        // Both coroutines start in the same frame: the leftover parts drop after
                        // 1.5 seconds, and the fade begins after 5 seconds.
                        StartCoroutine("WaitForDrop");
                        StartCoroutine("WaitForNextLevel");
                    }
                }
            }
        }

        // Parts that are still falling keep being snapped every frame, so they stay at rest height
        // while the fade plays.
        if (ischpferti)
        {
            if (part1.transform.position.y < targetY)
            {
                part1.transform.position = target1;
            }
            if (part2.transform.position.y < targetY)
            {
                part2.transform.position = target2;
            }
            if (part3.transform.position.y < targetY)
            {
                part3.transform.position = target3;
            }
            if (part4.transform.position.y < targetY)
            {
                part4.transform.position = target4;
            }

        }




    }

    /// <summary>
    /// After 1.5 seconds, drops the parts of slots equal to 10, which have no player to drop them,
    /// so all four parts end up in place.
    /// </summary>
    IEnumerator WaitForDrop()
    {
        yield return new WaitForSeconds(1.5f);

        if (CharacterSelection.selectedCharacters[0] == 10)
        {
            part1.SetActive(true);
            part1.AddComponent<Rigidbody>();
        }
        if (CharacterSelection.selectedCharacters[1] == 10)
        {
            part2.SetActive(true);
            part2.AddComponent<Rigidbody>();
        }
        if (CharacterSelection.selectedCharacters[2] == 10)
        {
            part3.SetActive(true);
            part3.AddComponent<Rigidbody>();
        }
        if (CharacterSelection.selectedCharacters[3] == 10)
        {
            part4.SetActive(true);
            part4.AddComponent<Rigidbody>();
        }
    }

    /// <summary>
    /// After 4 seconds, enables the global parameter trigger. One second later it sets ischpferti
    /// to stop the game logic and starts the fade. Two seconds after that, NextLvl runs.
    /// </summary>
    IEnumerator WaitForNextLevel()
    {
        yield return new WaitForSeconds(4);
        GameObject.Find("AnbauValviVoTrackPara").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        yield return new WaitForSeconds(1);
        ischpferti = true; 
        FadePanelAnim.SetBool("isReady", true);
        // Invoke finds NextLvl by its name string, so renaming the method breaks this call without
        // any compiler error.
        Invoke("NextLvl", 2);      
    }

    /// <summary>
    /// Logs the list in finish order, then reverses it in place before calling
    /// GameManager.pastMinigame. Example: finishers A, B, C become C, B, A.
    /// </summary>
    void NextLvl()
    {
        for (int i = 0; i < RankingManager.playerObjectRankList.Count; i++)
        {
            Debug.Log(RankingManager.playerObjectRankList[i]);
        }
        Debug.Log("Drehen jetzt kurz um");
        RankingManager.playerObjectRankList.Reverse();

        
        GameManager.pastMinigame();
    }
}
