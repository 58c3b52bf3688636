    /*
     * Runs one minigame round for up to four joystick players: a countdown, then D-pad input
     * pushes each selected player's rigidbody until it enters this object's trigger. Start counts
     * occupied slots into howManyPlayers, where the value 10 marks an empty slot. OnTriggerEnter
     * appends each first entrant's tag to the shared RankingManager list, decrements the counter
     * and flags that slot in isInBox. Once one or fewer remain, Update appends the rest as losers,
     * reverses the list, sets the end flags and schedules wait, which fades and then calls NextLvl
     * to hand control to GameManager. Each frame Update also drives the winner and loser
     * animations, the sounds and the blinking lights.
     */
    using FMODUnity;
    using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class firstMediaNightController : MonoBehaviour{


    public Animator FadePanelAnim;
    
    /// <summary>
    /// The field initializer reads the static array when the component is constructed, before Start
    /// runs. Only the array reference is copied, so later element changes in SpawnPlayers.rb are
    /// seen here, but a replaced array is not. Index i is player slot i, and indices 0 to 3 are
    /// used throughout.
    /// </summary>
    private Rigidbody[] rbs = SpawnPlayers.rb;

    /// <summary>
    /// Five flags. Start sets all of them true except index darfNicht1 - 1.
    /// </summary>
    public bool[] triggerRunterfallDarfArray;
    /// <summary>
    /// After darfErFallen runs, darfNicht1 and darfNicht2 are two different values from 1, 2, 4 and
    /// 5.
    /// </summary>
    public int darfNicht1;
    public int darfNicht2;

    [Header("Movement")]

    //Variablen für die Steuerung und Geschwindigkeit der Charaktere
    Vector3 forwardForce;
    /// <summary>
    /// Both forces are set in Start. They are applied with ForceMode.VelocityChange and scaled by
    /// Time.deltaTime, so one frame at 60 fps adds 35 / 60 ≈ 0.58 units/s of speed.
    /// </summary>
    Vector3 sidewaysForce;
    /// <summary>
    /// Number of players still racing. Start sets it to the count of occupied slots, each first
    /// trigger entry lowers it by one, and Update ends the round once it is 1 or less.
    /// </summary>
    int howManyPlayers;
    /// <summary>
    /// One flag per slot, set when that slot's character enters the trigger. A set flag stops input
    /// for the slot and selects the winner animation.
    /// </summary>
    bool[] isInBox;

    float timer;
    /// <summary>
    /// Seconds since the slot's last D-pad press. Each press resets it to zero, and past 0.3 s the
    /// run animation and footsteps stop.
    /// </summary>
    float timer1;
    float timer2;
    float timer3;
    float timer4;
    /// <summary>
    /// Drives letLightBlink's 1.4 s on/off cycle.
    /// </summary>
    float lightTimer;

    public GameObject amLight1;
    public GameObject amLight2;
    public GameObject[] bot;

    /// <summary>
    /// Seconds since the first Update. It feeds the countdown and is never reset here.
    /// </summary>
    private float startTimer;
    private int startTimerInt;
    public Text startTimerText;
    public Text fertigText;
    /// <summary>
    /// Makes the end text and the footstep shutoff happen only once.
    /// </summary>
    private bool fertigTextDone;

    /// <summary>
    /// Static, so the value outlives this component and scene loads. Update sets it when the round
    /// ends, the input methods do nothing while it is set, and NextLvl clears it.
    /// </summary>
    public static bool gameFinito;
    /// <summary>
    /// Instance flag that keeps the end-of-round block in Update, and so its Invoke of wait, from
    /// running more than once.
    /// </summary>
    public bool jeuFinis;

    /// <summary>
    /// Looked up by name in Start and disabled. This script sounds them by setting enabled to true.
    /// </summary>
    private StudioEventEmitter yippie;
    private StudioEventEmitter loser;
    
    /// <summary>
    /// Seconds since a winner last enabled the Yippie emitter. Update disables that emitter once
    /// this reaches 0.7.
    /// </summary>
    private float yippieReset;

    /// <summary>
    /// Footstep emitter objects, one per slot. The input methods move each one onto its player's
    /// position before enabling it.
    /// </summary>
    private GameObject walking1;
    private GameObject walking2;
    private GameObject walking3;
    private GameObject walking4;

    /// <summary>
    /// One-shot flags, one per slot, so each winner restarts the Yippie sound only on its first
    /// frame in the box.
    /// </summary>
    private bool yippietempPl1;
    private bool yippietempPl2;
    private bool yippietempPl3;
    private bool yippietempPl4;

    /// <summary>
    /// Every GameObject.Find here needs an object with that exact name in the scene. Find returns
    /// null otherwise, and the following GetComponent or transform access then throws.
    /// </summary>
    private void Start()
    {
        walking1 = GameObject.Find("walking1");
        walking2 = GameObject.Find("walking2");
        walking3 = GameObject.Find("walking3");
        walking4 = GameObject.Find("walking4");
        
        yippieReset += Time.deltaTime;

        yippie = GameObject.Find("Yippie").GetComponent<StudioEventEmitter>();
        yippie.enabled = false;

        loser = GameObject.Find("Loser").GetComponent<StudioEventEmitter>();
        loser.enabled = false;
        
        
        // One flag for each of the five possible values of darfNicht1.
        triggerRunterfallDarfArray = new bool[5]; 
        for (int i = 0; i < triggerRunterfallDarfArray.Length; i++)
        {
            triggerRunterfallDarfArray[i] = true;
        }
        // Must run before the index below, because darfNicht1 is 0 until darfErFallen sets it. Its
        // range of 1 to 5 maps to indices 0 to 4; for example, darfNicht1 = 4 clears index 3.
        darfErFallen();
        triggerRunterfallDarfArray[darfNicht1-1] = false;

        howManyPlayers = 0;
        
        //Werte für Bewegung festgelegt
        forwardForce = new Vector3(0, 0, 35);
        sidewaysForce = new Vector3(35, 0, 0);

        // Counts slots holding a character index below 10. Example: selections {0, 3, 10, 10} give
        // howManyPlayers = 2.
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                howManyPlayers++;
            }
        }
        // Four slots, matching the four joystick methods, walking1 to walking4 and rbs[0..3].
        isInBox = new bool[4];
        
        //für Animation
        timer1 = 0f;
        timer2 = 0f;
        timer3 = 0f;
        timer4 = 0f;
    }
    /// <summary>
    /// Per frame, in order: advance the countdown, blink the lights, check for the end of the
    /// round, read input once the countdown is past, then set the animations and sounds.
    /// </summary>
    void Update() {
        
        startTimer += Time.deltaTime;
        // (int) truncates the positive timer. At 0.5 s this gives 3, at 2.9 s it gives 1, from 3.0
        // to 3.99 s it gives 0, and from 4 s on it is negative.
        startTimerInt = 3 - ((int)startTimer);

        letLightBlink();
        
        bool abfrage = false;

        Debug.Log(howManyPlayers);
        // With two players, the first entry leaves 1, so the round ends. With four, it ends once
        // three have entered.
        if (howManyPlayers <= 1 && jeuFinis==false)
        {

            // Every occupied slot whose tag is not yet in the rank list gets appended after the
            // finishers and set to the loser animation.
            for (int index = 0; index < CharacterSelection.selectedCharacters.Length; index++)
            {
                abfrage = false;
                // Linear scan that only records whether this slot's tag is already ranked.
                for (int j = 0; j < RankingManager.playerObjectRankList.Count; j++)
                {
                    if (CharacterSelection.selectedCharacters[index] != 10 && CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[index]] == RankingManager.playerObjectRankList[j])
                    {
                        abfrage = true;
                    }
                }

                if (abfrage == false && CharacterSelection.selectedCharacters[index] != 10)
                {
                    RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[index]]);
                    rbs[index].GetComponent<Animator>().SetBool("loser", true);

                }
            }
            for (int i = 0; i < RankingManager.playerObjectRankList.Count; i++)
            {
                Debug.Log(RankingManager.playerObjectRankList[i]);
            }


            // The list was in finishing order with the remaining players last; reversing it puts
            // the last-placed player first. Example: finishers A and B plus the remaining C give
            // [A, B, C], which becomes [C, B, A].
            RankingManager.playerObjectRankList.Reverse();

            gameFinito = true;
            jeuFinis = true;

            if (!fertigTextDone)
            {
                // Random.Range with ints excludes the upper bound, so any index of endTexte can be
                // chosen.
                fertigText.text = GameManager.endTexte[UnityEngine.Random.Range(0, GameManager.endTexte.Length)];
                fertigTextDone = true;
                
                //Footstep-Sound ausstellen
                if (CharacterSelection.selectedCharacters[0] != 10)
                {
                    // Stops the footsteps of every occupied slot so no running sound carries past
                    // the end of the round.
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
            // Runs only once, because jeuFinis is now true and blocks this branch on later frames.
            Invoke("wait",GameManager.pastGameDelay);
        }

        Debug.Log("WIR sind durch");

        // Shows 3, 2, 1, then "START" during the second where startTimerInt is 0. SecretTrack is
        // looked up and enabled on every frame of that second.
        if (startTimerInt > 0)
        {
            startTimerText.text = startTimerInt.ToString();
        }
        else if (startTimerInt == 0)
        {
            //musik
            GameObject.Find("SecretTrack").GetComponent<StudioEventEmitter>().enabled = true;
            startTimerText.text = "START";
        }
        else
        {
            // Player input starts only once startTimerInt turns negative, 4 s after the first
            // Update.
            startTimerText.text = string.Empty;

            //Input visher, aber Animator abfrage unten hinzugefügt,damit Animationen ansonsten funktionieren
            if (CharacterSelection.selectedCharacters[0] != 10 && isInBox[0] == false)
            {
                // A slot is read only if it holds a character and has not reached the box yet, so
                // finished players can no longer move.
                checkInputJoystick_1();
            }

            if (CharacterSelection.selectedCharacters[1] != 10&&isInBox[1] == false)
            {
                checkInputJoystick_2();
            }

            if (CharacterSelection.selectedCharacters[2] != 10&&isInBox[2] == false)
            {
                checkInputJoystick_3();
            }

            if (CharacterSelection.selectedCharacters[3] != 10&&isInBox[3] == false)
            {
                checkInputJoystick_4();
            }
        }
        
        //-----
        //Animation
        
        
        Debug.Log("----------------------------");
        for (int i = 0; i < isInBox.Length; i++)
        {
            Debug.Log(isInBox[i]);
        }

        // Counts up every frame; the winner branches reset it to 0 to open a new 0.7 s window.
        yippieReset += Time.deltaTime;
        
        //richtige Animation abspielen

        if (isInBox[0])
        {
            // A slot in the box gets the winner animation. Its one-shot flag enables Yippie and
            // restarts the 0.7 s window only on the first such frame.
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            rbs[0].GetComponent<Animator>().SetBool("winner", true);

            if (yippietempPl1 == false)
            {
                yippieReset = 0;
                yippie.enabled = true;
                yippietempPl1 = true;
            }
        }
        else if (gameFinito)
        {
            // This branch runs on every frame while gameFinito is set, so the Loser emitter is
            // moved onto this slot and another WaitLooser coroutine starts each frame. When
            // several slots lose, the last one handled in the frame decides the emitter's
            // position.
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            rbs[0].GetComponent<Animator>().SetBool("loser", true);
            
            Vector3 positionLoser = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            loser.gameObject.transform.position = positionLoser;
            StartCoroutine(WaitLooser());
            
        }

        if (isInBox[1])
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            // Same winner and loser handling as slot 0, for slot 1.
            rbs[1].GetComponent<Animator>().SetBool("winner", true);
            
            Debug.Log("Player2");
            Debug.Log("Yippie: " + yippie.enabled);

            if (yippietempPl2 == false)
            {
                yippieReset = 0;
                yippie.enabled = true;
                yippietempPl2 = true;
            }
        }
        else if (gameFinito)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            rbs[1].GetComponent<Animator>().SetBool("loser", true);
            Vector3 positionLoser = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            loser.gameObject.transform.position = positionLoser;
            StartCoroutine(WaitLooser());
            
        }
        
        if (isInBox[2])
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            // Same handling for slot 2.
            rbs[2].GetComponent<Animator>().SetBool("winner", true);
            Debug.Log("Player3");
            Debug.Log("Yippie: " + yippie.enabled);

            if (yippietempPl3 == false)
            {
                yippieReset = 0;
                yippie.enabled = true;
                yippietempPl3 = true;
            }
        }
        else if (gameFinito)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            rbs[2].GetComponent<Animator>().SetBool("loser", true);
            Vector3 positionLoser = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            loser.gameObject.transform.position = positionLoser;
            StartCoroutine(WaitLooser());
        }

        if (isInBox[3])
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            // Same handling for slot 3.
            rbs[3].GetComponent<Animator>().SetBool("winner", true);
            Debug.Log("Player4");

            if (yippietempPl4 == false)
            {
                yippieReset = 0;
                yippie.enabled = true;
                yippietempPl4 = true;
            }
        }
        else if (gameFinito)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            rbs[3].GetComponent<Animator>().SetBool("loser", true);
            Vector3 positionLoser = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            loser.gameObject.transform.position = positionLoser;
            StartCoroutine(WaitLooser());
        }


        // Example: a winner enables Yippie and sets yippieReset to 0; about 0.7 s later this
        // disables it. A new winner in between restarts the window.
        if (yippieReset >= 0.7f)
        {
            Debug.Log("Jetzt umstellen");
            yippie.enabled = false;
        }
    }

    IEnumerator WaitLooser()
    {
        // Enables the Loser emitter 0.4 s after the coroutine starts. Repeated starts only set the
        // same flag again.
        yield return new WaitForSeconds(0.4f);
        loser.enabled = true;
    }
    
    //nach dem Rennen soll das Skript auch aufhören und wacheln
    private void wait()
    {
        // Called through Invoke, GameManager.pastGameDelay seconds after the round ends. It
        // switches on SecretTrack's global parameter trigger, starts the fade, and calls NextLvl 3
        // s later.
        GameObject.Find("SecretTrack").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
        FadePanelAnim.SetBool("isReady", true);
        Invoke("NextLvl", 3f);
        
    }
    
    private void NextLvl()
    {
        // gameFinito is static, so it must be cleared here; otherwise the next round using this
        // controller would start with input blocked.
        gameFinito = false;
        GameManager.pastMinigame();
    }

    /// <summary>
    /// Nur ein Spieler zählt, und nur beim ersten Eintreten: ein anderes Objekt, ein zweiter
    /// Collider desselben Körpers oder ein erneutes Betreten ändert nichts. Der Eintritt hängt das
    /// Tag an und senkt howManyPlayers; das Tag ergibt den Charakterindex i, und jeder Slot j, der
    /// Charakter i gewählt hat, gilt als in der Box.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("MIR SIN DRINNE");
        if (!CharacterSelection.myCharactersTags.Contains(other.tag) || RankingManager.playerObjectRankList.Contains(other.tag)) return;
        // Append order is finishing order: the first entrant sits at index 0 until Update reverses
        // the list.
        RankingManager.playerObjectRankList.Add(other.tag);

        // The end check in Update reads this on the next frame.
        howManyPlayers--;
        Debug.Log(howManyPlayers);
        
        
        for (int i = 0; i < CharacterSelection.myCharactersTags.Count; i++)
        {
            if (CharacterSelection.myCharactersTags[i]==other.tag)
            {
                for (int j = 0; j < CharacterSelection.selectedCharacters.Length; j++)
                {
                    if (CharacterSelection.selectedCharacters[j] != 10 && i == CharacterSelection.selectedCharacters[j])
                    {
                        Debug.Log("irgendwas mit isinbox");
                        isInBox[j] = true;
                    }
                }
            }
        }
    }
    
    //Input Steuerung

    void checkInputJoystick_1()
    {
        // While gameFinito is set this does nothing, including advancing timer1, so the run state
        // is left as the end block set it.
        if (!gameFinito)
        {
            timer1 += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                Debug.Log("Push1");
            }

            // GetAxis must read exactly +1 or -1, so only full D-pad presses count. Axis X = +1
            // pushes toward negative x and turns the player to face -90°.
            if (Input.GetAxis("DPadX1") == 1)
            {
                // The cap is checked before pushing, so speed can pass GameManager.maxVelocity by
                // up to one frame's push, 35 × deltaTime.
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y,
                    rbs[0].transform.position.z);
                walking1.GetComponent<StudioEventEmitter>().enabled = true;
                timer1 = 0;

                Quaternion target = Quaternion.Euler(0, -90f, 0);
                // Slerp with 0.1 turns a tenth of the remaining angle each frame, so the turn
                // eases toward the target instead of snapping.
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);

            }

            // Horizontal and vertical presses are checked separately, so a diagonal applies both
            // pushes in the same frame. The vertical rotation step then comes after the horizontal
            // one.
            if (Input.GetAxis("DPadX1") == -1)
            {
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y,
                    rbs[0].transform.position.z);
                walking1.GetComponent<StudioEventEmitter>().enabled = true;
                timer1 = 0f;

                Quaternion target = Quaternion.Euler(0, 90f, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadY1") == 1)
            {
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    // Axis Y = +1 pushes toward negative z and faces 180°. Axis Y = -1 below
                    // pushes toward positive z and faces 0°.
                    rbs[0].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y,
                    rbs[0].transform.position.z);
                walking1.GetComponent<StudioEventEmitter>().enabled = true;
                timer1 = 0f;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadY1") == -1)
            {
                if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[0].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[0].GetComponent<Animator>().SetBool("run", true);
                walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y,
                    rbs[0].transform.position.z);
                walking1.GetComponent<StudioEventEmitter>().enabled = true;
                timer1 = 0f;

                Quaternion target = Quaternion.Euler(0, 0, 0);
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
                // Two 0.1 Slerp steps in a row move 19% of the remaining angle in this frame.
                rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
            }

            //Animation
            if (timer1 > 0.3)
            {
                // Reached 0.3 s after the last press, because each press resets timer1 to 0.
                rbs[0].GetComponent<Animator>().SetBool("run", false);
                walking1.GetComponent<StudioEventEmitter>().enabled = false;
            }
        }
    }
    void checkInputJoystick_2()
    {
        if (!gameFinito)
        {
            // Same mapping as slot 1, using the DPadX2 and DPadY2 axes, rbs[1], walking2 and
            // timer2.
            timer2 += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick2Button0))
            {
                Debug.Log("Push2");
            }

            if (Input.GetAxis("DPadX2") == 1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y,
                    rbs[1].transform.position.z);
                walking2.GetComponent<StudioEventEmitter>().enabled = true;
                timer2 = 0f;

                Quaternion target = Quaternion.Euler(0, -90f, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
            }
            else if (Input.GetAxis("DPadX2") == -1)
            {

                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y,
                    rbs[1].transform.position.z);
                walking2.GetComponent<StudioEventEmitter>().enabled = true;
                timer2 = 0f;
                
                Quaternion target = Quaternion.Euler(0, 90f, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadY2") == 1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y,
                    rbs[1].transform.position.z);
                walking2.GetComponent<StudioEventEmitter>().enabled = true;
                timer2 = 0f;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);

            }
            else if (Input.GetAxis("DPadY2") == -1)
            {
                if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[1].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[1].GetComponent<Animator>().SetBool("run", true);
                walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y,
                    rbs[1].transform.position.z);
                walking2.GetComponent<StudioEventEmitter>().enabled = true;
                timer2 = 0f;

                Quaternion target = Quaternion.Euler(0, 0, 0);
                rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
            }
            if (timer2 > 0.3)
            {
                rbs[1].GetComponent<Animator>().SetBool("run", false);
                walking2.GetComponent<StudioEventEmitter>().enabled = false;
            }
            
            
            
        }
    }
    void checkInputJoystick_3()
    {
        if (!gameFinito)
        {
            // Same mapping as slot 1, using the DPadX3 and DPadY3 axes, rbs[2], walking3 and
            // timer3.
            timer3 += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick3Button0))
            {
                Debug.Log("Psuh3");
            }

            if (Input.GetAxis("DPadX3") == 1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y,
                    rbs[2].transform.position.z);
                walking3.GetComponent<StudioEventEmitter>().enabled = true;
                timer3 = 0f;

                Quaternion target = Quaternion.Euler(0, -90, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
            }
            else if (Input.GetAxis("DPadX3") == -1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y,
                    rbs[2].transform.position.z);
                walking3.GetComponent<StudioEventEmitter>().enabled = true;
                timer3 = 0f;

                Quaternion target = Quaternion.Euler(0, 90, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadY3") == 1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y,
                    rbs[2].transform.position.z);
                walking3.GetComponent<StudioEventEmitter>().enabled = true;
                timer3 = 0f;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
            }
            else if (Input.GetAxis("DPadY3") == -1)
            {
                if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[2].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[2].GetComponent<Animator>().SetBool("run", true);
                walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y,
                    rbs[2].transform.position.z);
                walking3.GetComponent<StudioEventEmitter>().enabled = true;
                timer3 = 0f;

                Quaternion target = Quaternion.Euler(0, 0, 0);
                rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
            }

            if (timer3 > 0.3)
            {
                rbs[2].GetComponent<Animator>().SetBool("run", false);
                walking3.GetComponent<StudioEventEmitter>().enabled = false;
            }
        }

    }
    void checkInputJoystick_4()
    {
        if (!gameFinito)
        {
            // Same mapping as slot 1, using the DPadX4 and DPadY4 axes, rbs[3], walking4 and
            // timer4.
            timer4 += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Joystick4Button0))
            {
                Debug.Log("Push4");
            }

            if (Input.GetAxis("DPadX4") == 1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y,
                    rbs[3].transform.position.z);
                walking4.GetComponent<StudioEventEmitter>().enabled = true;
                timer4 = 0f;

                Quaternion target = Quaternion.Euler(0, -90f, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadX4") == -1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y,
                    rbs[3].transform.position.z);
                walking4.GetComponent<StudioEventEmitter>().enabled = true;
                timer4 = 0f;

                Quaternion target = Quaternion.Euler(0, 90f, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadY4") == 1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y,
                    rbs[3].transform.position.z);
                walking4.GetComponent<StudioEventEmitter>().enabled = true;
                timer4 = 0f;

                Quaternion target = Quaternion.Euler(0, 180, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }

            if (Input.GetAxis("DPadY4") == -1)
            {
                if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
                {
                    rbs[3].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
                }

                rbs[3].GetComponent<Animator>().SetBool("run", true);
                walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y,
                    rbs[3].transform.position.z);
                walking4.GetComponent<StudioEventEmitter>().enabled = true;
                timer4 = 0f;

                Quaternion target = Quaternion.Euler(0, 0, 0);
                rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
            }

            if (timer4 > 0.3)
            {
                rbs[3].GetComponent<Animator>().SetBool("run", false);
                walking4.GetComponent<StudioEventEmitter>().enabled = false;
            }
        }
    }

    //Mit Hilfe der Funktion darfErFallen(); wird geschaut, welche Feder nicht auf True gesetzt werden muss
    void darfErFallen()
    {
        // Random.Range with ints excludes 6, so each roll is 1 to 5. Any draw that is equal or
        // contains a 3 rerolls both values by recursion. A nested call returns only after both
        // fields pass, so the outer call's later checks already hold. A single attempt succeeds
        // with probability 4 × 3 / 25 = 12/25.
        darfNicht1 = Random.Range(1, 6);
        darfNicht2 = Random.Range(1, 6);
        
        if(darfNicht2 == darfNicht1)
        {
            darfErFallen();
        }

        //Erklärung: kommt daher, dass die Schrauben bei der 3(2?) keine Collider haben UND kein trigger drüberliegen haben. Man kann aber diese zwei Ankündigungen auch nicht machen. Deswegen wird einfach schön in eine Box rein gesetzt.
        //Sinnvoller wäre, dass die, die keine Collider haben, nicht ausgerufen werden. Deswegen if so das Random nicht nach links und rechts zeigt.  
        if (darfNicht2 == 3)
        {
            darfErFallen();
        }

        if (darfNicht1 == 3)
        {
            darfErFallen();
        }
    }

    /// <summary>
    /// Lights are on while lightTimer is below 0.7 s and off from 0.7 to 1.4 s, when it resets,
    /// giving a 1.4 s cycle. At exactly 0.7 neither branch runs and the lights keep their state.
    /// Update calls this every frame, during the countdown and after the end.
    /// </summary>
    public void letLightBlink()
    {
        lightTimer += Time.deltaTime;
        if (lightTimer < 0.7f)
        {
            amLight1.SetActive(true);
            amLight2.SetActive(true);
            Debug.Log("Light ON");
        }

        if (lightTimer > 0.7f)
        {
            amLight1.SetActive(false);
            amLight2.SetActive(false);
            Debug.Log("Light OFF");
        }

        if (lightTimer > 1.4f)
        {
            lightTimer = 0f;
        }
    }
}
