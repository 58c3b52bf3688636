/*
 * Runs the four-player character select. It loads every prefab under Resources/Prefabs into the
 * static myCharacters and myCharactersTags lists, spawns one preview per player, and lets each
 * joystick cycle its preview with button 1 and lock it in with button 0. Cycling goes through
 * selectedCharacterCheck, so no two previews share an index, and each spawned instance is later
 * found again by its tag, so every prefab needs a distinct tag. Confirming writes the index into
 * the static selectedCharacters array and registers that slot's Player in GameManager.player once.
 * After a second player confirms, a countdown runs; at zero the fade panel plays and
 * DelayedNextLevel calls GameManager.afterMenu.
 */
using FMODUnity;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour
{
    /// <summary>
    /// Filled in Start in the order Resources.LoadAll returns. An index into this list is the
    /// character id used everywhere, and myCharactersTags holds the matching tag at the same index.
    /// Both are static so DestroyInvisible can map an id to a tag without a reference to this
    /// component.
    /// </summary>
    public static List<GameObject> myCharacters = new List<GameObject>();
    public static List<string> myCharactersTags = new List<string>();
    /// <summary>
    /// Seconds the countdown runs once started.
    /// </summary>
    public float countdownTime = 10f;
    /// <summary>
    /// Seconds between the fade starting and GameManager.afterMenu being called.
    /// </summary>
    public float delayBetweenScenes = 1f;
    /// <summary>
    /// Confirmed character index for player slots 0 to 3. Start fills it with 10, and
    /// DestroyInvisible skips any slot still holding 10.
    /// </summary>
    public static int[] selectedCharacters = new int[4];
    /// <summary>
    /// Overwritten in Start with fixed positions, so values set in the Inspector do not take
    /// effect.
    /// </summary>
    public Vector3 spawnPlayer1, spawnPlayer2, spawnPlayer3, spawnPlayer4;
    /// <summary>
    /// Current preview index per player. Start sets them to 0, 1, 2 and 3 so they begin distinct,
    /// and selectedCharacterCheck keeps them distinct while cycling.
    /// </summary>
    public int selectedCharacterPlayer1, selectedCharacterPlayer2, selectedCharacterPlayer3, selectedCharacterPlayer4;

    /// <summary>
    /// Set on a player's first confirm; after that, button 1 no longer cycles that player's
    /// preview.
    /// </summary>
    private bool player1hasSelected, player2hasSelected, player3hasSelected, player4hasSelected;
    /// <summary>
    /// Seconds since each player last cycled. A button 1 press resets the timer, and the end of
    /// Update uses it to switch that player's cycle sound off after 0.5 s.
    /// </summary>
    private float timer1, timer2, timer3, timer4;

    [Header("Player")]
    public Player player1;
    public Player player2, player3, player4;
    public Animator[] animations = new Animator[4];
    /// <summary>
    /// These flags make repeated button 0 presses register each Player in GameManager.player only
    /// once.
    /// </summary>
    private bool player1Created, player2Created, player3Created, player4Created;

    [Header("Countdown")]
    public Text countdown;
    /// <summary>
    /// Set by the first confirm from any player. The countdown starts only on a later confirm by a
    /// player who has not confirmed yet, so two different players must lock in.
    /// </summary>
    public bool firstPlayerReady;
    public bool countdownStarted;
    /// <summary>
    /// Seconds elapsed since the countdown started; this only advances while countdownStarted is
    /// true.
    /// </summary>
    private float countdownCount;
    /// <summary>
    /// Keeps the fade and DelayedNextLevel from starting more than once.
    /// </summary>
    private bool nextLevelStarted;
    public Animator FadePanelAnim;

    private GameObject[] subListObjects;
    /// <summary>
    /// Lets the global parameter triggers in paras be enabled only on the first frame after the
    /// camera animation is done.
    /// </summary>
    private bool paraTrue;
    public GameObject[] paras;

    private void Start()
    {
        GameManager.startedGameboard = false;

        // Cycle sounds start off; Update enables one for about half a second on each button 1
        // press.
        GameObject.Find("Player1_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        GameObject.Find("Player2_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        GameObject.Find("Player3_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        GameObject.Find("Player4_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        // The lists are static and outlive this scene, so they are cleared first; otherwise
        // re-entering the scene would append duplicates after the old entries.
        myCharacters.Clear();
        myCharactersTags.Clear();

        // The Cast throws InvalidCastException if the folder holds any asset that is not a
        // GameObject.
        subListObjects = Resources.LoadAll("Prefabs").Cast<GameObject>().ToArray();

        for (var i = 0; i < subListObjects.Length; i++)
        {
            myCharacters.Add(subListObjects[i]);
            myCharactersTags.Add(subListObjects[i].tag);
        }

        spawnPlayer1 = new Vector3(-8.9f, -7.58f, 9.93f);
        spawnPlayer2 = new Vector3(-6.14f, -7.58f, 9.93f);
        spawnPlayer3 = new Vector3(-3.54f, -7.58f, 9.93f);
        spawnPlayer4 = new Vector3(-0.89f, -7.58f, 9.93f);

        selectedCharacterPlayer1 = 0;
        selectedCharacterPlayer2 = 1;
        selectedCharacterPlayer3 = 2;
        selectedCharacterPlayer4 = 3;

        // Each preview is turned 180 degrees about Y relative to this object's rotation. The new
        // instance is then looked up by tag to set idle, and the object named after the tag gets
        // its sound emitter enabled, except for Player_VFX.
        Instantiate(myCharacters[selectedCharacterPlayer1], spawnPlayer1, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
        GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer1]).GetComponent<Animator>().SetBool("idle", true);
        if (myCharactersTags[selectedCharacterPlayer1] != "Player_VFX")
        {
            GameObject.Find(myCharactersTags[selectedCharacterPlayer1]).GetComponent<StudioEventEmitter>().enabled = true;
        }

        Instantiate(myCharacters[selectedCharacterPlayer2], spawnPlayer2, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
        GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer2]).GetComponent<Animator>().SetBool("idle", true);
        if (myCharactersTags[selectedCharacterPlayer2] != "Player_VFX")
        {
            GameObject.Find(myCharactersTags[selectedCharacterPlayer2]).GetComponent<StudioEventEmitter>().enabled = true;
        }

        Instantiate(myCharacters[selectedCharacterPlayer3], spawnPlayer3, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
        GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer3]).GetComponent<Animator>().SetBool("idle", true);
        if (myCharactersTags[selectedCharacterPlayer3] != "Player_VFX")
        {
            GameObject.Find(myCharactersTags[selectedCharacterPlayer3]).GetComponent<StudioEventEmitter>().enabled = true;
        }

        Instantiate(myCharacters[selectedCharacterPlayer4], spawnPlayer4, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
        GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer4]).GetComponent<Animator>().SetBool("idle", true);
        if (myCharactersTags[selectedCharacterPlayer4] != "Player_VFX")
        {
            GameObject.Find(myCharactersTags[selectedCharacterPlayer4]).GetComponent<StudioEventEmitter>().enabled = true;
        }

        //Sicherstellen, dass der Array mit int 10 gefüllt ist
        for (int i = 0; i < selectedCharacters.Length; i++)
        {
            // 10 lies outside the 0 to 6 character range, so it marks an unconfirmed slot. Without
            // this reset, indices from an earlier visit would stay in the static array.
            selectedCharacters[i] = 10;
        }
    }


    private void Update()
    {
        // These timers run every frame, even before the camera animation ends, so the 0.5 s sound
        // cutoff at the end of Update always applies.
        timer1 += Time.deltaTime;
        timer2 += Time.deltaTime;
        timer3 += Time.deltaTime;
        timer4 += Time.deltaTime;

        if (CameraMovement.animationDone)
        {
            if (!paraTrue)
            {
                for (int i = 0; i < paras.Length; i++)
                {
                    paras[i].GetComponent<StudioGlobalParameterTrigger>().enabled = true;
                }
                paraTrue = true;
            }
            // Once a player has confirmed, cycling is blocked. The old preview is destroyed before
            // the next index is picked, and the new one is spawned and set to idle as in Start.
            if (!player1hasSelected && Input.GetKeyDown(KeyCode.Joystick1Button1))
            {
                GameObject.Find("Player1_Sound").GetComponent<StudioEventEmitter>().enabled = true;
                timer1 = 0f;
                Destroy(GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer1]));
                if (myCharactersTags[selectedCharacterPlayer1] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer1]).GetComponent<StudioEventEmitter>().enabled = false;
                }

                // This player's index goes first and the other three are the indices to skip.
                // Players 2 to 4 pass them in a different order, which makes no difference because
                // every pass checks all three.
                selectedCharacterPlayer1 = selectedCharacterCheck(selectedCharacterPlayer1, selectedCharacterPlayer2, selectedCharacterPlayer3, selectedCharacterPlayer4);

                Instantiate(myCharacters[selectedCharacterPlayer1], spawnPlayer1, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer1]).GetComponent<Animator>().SetBool("idle", true);
                if (myCharactersTags[selectedCharacterPlayer1] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer1]).GetComponent<StudioEventEmitter>().enabled = true;
                }
            }

            if (!player2hasSelected && Input.GetKeyDown(KeyCode.Joystick2Button1))
            {
                GameObject.Find("Player2_Sound").GetComponent<StudioEventEmitter>().enabled = true;
                timer2 = 0f;
                Destroy(GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer2]));
                if (myCharactersTags[selectedCharacterPlayer2] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer2]).GetComponent<StudioEventEmitter>().enabled = false;
                }
                    
                selectedCharacterPlayer2 = selectedCharacterCheck(selectedCharacterPlayer2, selectedCharacterPlayer1, selectedCharacterPlayer3, selectedCharacterPlayer4);

                Instantiate(myCharacters[selectedCharacterPlayer2], spawnPlayer2, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer2]).GetComponent<Animator>().SetBool("idle", true);
                if (myCharactersTags[selectedCharacterPlayer2] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer2]).GetComponent<StudioEventEmitter>().enabled = true;
                }
            }

            if (!player3hasSelected && Input.GetKeyDown(KeyCode.Joystick3Button1))
            {
                GameObject.Find("Player3_Sound").GetComponent<StudioEventEmitter>().enabled = true;
                timer3 = 0f;
                Destroy(GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer3]));
                if (myCharactersTags[selectedCharacterPlayer3] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer3]).GetComponent<StudioEventEmitter>().enabled = false;
                }

                selectedCharacterPlayer3 = selectedCharacterCheck(selectedCharacterPlayer3, selectedCharacterPlayer2, selectedCharacterPlayer1, selectedCharacterPlayer4);

                Instantiate(myCharacters[selectedCharacterPlayer3], spawnPlayer3, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer3]).GetComponent<Animator>().SetBool("idle", true);
                if (myCharactersTags[selectedCharacterPlayer3] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer3]).GetComponent<StudioEventEmitter>().enabled = true;
                }
            }

            if (!player4hasSelected && Input.GetKeyDown(KeyCode.Joystick4Button1))
            {
                GameObject.Find("Player4_Sound").GetComponent<StudioEventEmitter>().enabled = true;
                timer4 = 0f;
                Destroy(GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer4]));
                if (myCharactersTags[selectedCharacterPlayer4] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer4]).GetComponent<StudioEventEmitter>().enabled = false;
                }

                selectedCharacterPlayer4 = selectedCharacterCheck(selectedCharacterPlayer4, selectedCharacterPlayer2, selectedCharacterPlayer3, selectedCharacterPlayer1);

                Instantiate(myCharacters[selectedCharacterPlayer4], spawnPlayer4, transform.rotation * Quaternion.Euler(0f, 180f, 0f));
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer4]).GetComponent<Animator>().SetBool("idle", true);
                if (myCharactersTags[selectedCharacterPlayer4] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer4]).GetComponent<StudioEventEmitter>().enabled = true;
                }
            }

            //Player 1 selecten 
            if (Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                //Countdown aktivieren
                if (!firstPlayerReady)
                {
                    firstPlayerReady = true;
                }
                else if (!countdownStarted && !player1hasSelected)
                {
                    // Reached only when a player confirms for the first time after someone else
                    // set firstPlayerReady. For example, player 1 confirms and sets
                    // firstPlayerReady, then player 3 confirms and starts the countdown.
                    countdownStarted = true;
                    countdown.gameObject.SetActive(true);
                }

                // Button 0 is not gated by this flag, so pressing it again rewrites
                // selectedCharacters and retriggers the sound and animation, while player1Created
                // stops a second Add.
                player1hasSelected = true;

                selectedCharacters[0] = selectedCharacterPlayer1;
                GameObject.Find("Player1_Selected").GetComponent<StudioEventEmitter>().enabled = true;
                // The preview switches from idle to the winner animation, and its tag-named
                // emitter is switched off.
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer1]).GetComponent<Animator>().SetBool("idle", false);
                GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer1]).GetComponent<Animator>().SetBool("winner", true);
                if (myCharactersTags[selectedCharacterPlayer1] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer1]).GetComponent<StudioEventEmitter>().enabled = false;
                }
                if (player1Created == false)
                {
                    // The Player gets the prefab, its index in myCharacters, a zero score and
                    // joystick number 1, matching the Joystick1 buttons read here.
                    player1.playerPrefab = myCharacters[selectedCharacters[0]];
                    player1.tagIndex = selectedCharacters[0]; //index
                    player1.score = 0;
                    player1.joystickNumber = 1;
                    GameManager.player.Add(player1);
                    player1Created = true;
                }
            }
            //Player 2 selecten 
            if (Input.GetKeyDown(KeyCode.Joystick2Button0))
            {
                if (!firstPlayerReady)
                {
                    firstPlayerReady = true;
                }
                else if (!countdownStarted && !player2hasSelected)
                {
                    countdownStarted = true;
                    countdown.gameObject.SetActive(true);
                }

                player2hasSelected = true;

                selectedCharacters[1] = selectedCharacterPlayer2;
                GameObject.Find("Player2_Selected").GetComponent<StudioEventEmitter>().enabled = true;
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer2]).GetComponent<Animator>().SetBool("idle", false);
                GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer2]).GetComponent<Animator>().SetBool("winner", true);
                if (myCharactersTags[selectedCharacterPlayer2] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer2]).GetComponent<StudioEventEmitter>().enabled = false;
                }
                if (player2Created == false)
                {
                    player2.playerPrefab = myCharacters[selectedCharacters[1]];
                    player2.tagIndex = selectedCharacters[1]; //index
                    player2.score = 0;
                    player2.joystickNumber = 2;
                    GameManager.player.Add(player2);
                    player2Created = true;
                }
            }
            //Player 3 selecten 
            if (Input.GetKeyDown(KeyCode.Joystick3Button0))
            {
                if (!firstPlayerReady)
                {
                    firstPlayerReady = true;
                }
                else if (!countdownStarted && !player3hasSelected)
                {
                    countdownStarted = true;
                    countdown.gameObject.SetActive(true);
                }

                player3hasSelected = true;

                selectedCharacters[2] = selectedCharacterPlayer3;
                GameObject.Find("Player3_Selected").GetComponent<StudioEventEmitter>().enabled = true;
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer3]).GetComponent<Animator>().SetBool("idle", false);
                GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer3]).GetComponent<Animator>().SetBool("winner", true);
                if (myCharactersTags[selectedCharacterPlayer3] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer3]).GetComponent<StudioEventEmitter>().enabled = false;
                }
                if (player3Created == false)
                {
                    player3.playerPrefab = myCharacters[selectedCharacters[2]];
                    player3.tagIndex = selectedCharacters[2]; //index
                    player3.score = 0;
                    player3.joystickNumber = 3;
                    GameManager.player.Add(player3);
                    player3Created = true;
                }
            }
            //Player 4 selecten 
            if (Input.GetKeyDown(KeyCode.Joystick4Button0))
            {
                if (!firstPlayerReady)
                {
                    firstPlayerReady = true;
                }
                else if (!countdownStarted && !player4hasSelected)
                {
                    countdownStarted = true;
                    countdown.gameObject.SetActive(true);
                }

                player4hasSelected = true;

                selectedCharacters[3] = selectedCharacterPlayer4;
                GameObject.Find("Player4_Selected").GetComponent<StudioEventEmitter>().enabled = true;
                GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacterPlayer4]).GetComponent<Animator>().SetBool("idle", false);
                GameObject.FindWithTag(myCharactersTags[selectedCharacterPlayer4]).GetComponent<Animator>().SetBool("winner", true);
                if (myCharactersTags[selectedCharacterPlayer4] != "Player_VFX")
                {
                    GameObject.Find(myCharactersTags[selectedCharacterPlayer4]).GetComponent<StudioEventEmitter>().enabled = false;
                }
                if (player4Created == false)
                {
                    player4.playerPrefab = myCharacters[selectedCharacters[3]];
                    player4.tagIndex = selectedCharacters[3]; //index
                    player4.score = 0;
                    player4.joystickNumber = 4;
                    GameManager.player.Add(player4);
                    player4Created = true;
                }
            }

            // While the countdown runs, the SechsFuenfVierStart emitter is enabled each frame and
            // the label counts down in whole seconds. With countdownTime 10 and 3.7 s elapsed it
            // shows 10 - 3 = 7; at 10 s or more it shows START.
            if (countdownStarted)
            {
                GameObject.Find("SechsFuenfVierStart").GetComponent<StudioEventEmitter>().enabled = true;
                countdownCount += Time.deltaTime;
                if (countdownTime - countdownCount <= 0)
                {
                    countdown.text = "START";
                }
                else
                {
                    countdown.text = "" + (countdownTime - (int)countdownCount);
                }

            }

            // countdownCount only grows after the countdown starts, so with a positive
            // countdownTime this fires only when the countdown has run out. nextLevelStarted then
            // blocks a second coroutine.
            if (countdownTime - countdownCount <= 0 && !nextLevelStarted)
            {
                FadePanelAnim.SetBool("isReady", true);
                StartCoroutine(DelayedNextLevel());
                nextLevelStarted = true;
            }
        }
        // This check sits outside the animationDone block, so a cycle sound enabled by button 1 is
        // switched off about half a second later.
        if (timer1 >= 0.5)
        {
            GameObject.Find("Player1_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        }
        if (timer2 >= 0.5)
        {
            GameObject.Find("Player2_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        }
        if (timer3 >= 0.5)
        {
            GameObject.Find("Player3_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        }
        if (timer4 >= 0.5)
        {
            GameObject.Find("Player4_Sound").GetComponent<StudioEventEmitter>().enabled = false;
        }
    }

    /// <summary>
    /// Started once from Update after the fade begins. It waits delayBetweenScenes seconds (1 by
    /// default) and then calls GameManager.afterMenu.
    /// </summary>
    private IEnumerator DelayedNextLevel()
    {
        yield return new WaitForSeconds(delayBetweenScenes);
        GameManager.afterMenu();

    }

    /// <summary>
    /// Returns the next index after currentPlayer that none of the other three holds, wrapping from
    /// 6 back to 0, so results stay in 0 to 6 whatever the size of myCharacters. Example:
    /// currentPlayer 2 with others 3, 0 and 4 steps to 3 (taken), then 4 (taken), then 5, which is
    /// returned. Only three of seven values can be taken, so the loop always ends, and while the
    /// four indices are distinct it never returns the starting index.
    /// </summary>
    private int selectedCharacterCheck(int currentPlayer, int other1, int other2, int other3)
    {
        bool correctChar = false;

        currentPlayer++;
        if (currentPlayer > 6)
        {
            currentPlayer = 0;
        }

        // After each step, every pass checks all three others again, so a step that lands on
        // another taken index is still caught.
        while (correctChar == false)
        {
            if (currentPlayer == other1)
            {
                currentPlayer++;
                if (currentPlayer > 6)
                {
                    currentPlayer = 0;
                }
            }
            else if (currentPlayer == other2)
            {
                currentPlayer++;
                if (currentPlayer > 6)
                {
                    currentPlayer = 0;
                }
            }
            else if (currentPlayer == other3)
            {
                currentPlayer++;
                if (currentPlayer > 6)
                {
                    currentPlayer = 0;
                }
            }
            else
            {
                correctChar = true;
            }
        }
        return currentPlayer;
    }
}
