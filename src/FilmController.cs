/*
 * Runs the gamepad-driven phase of a round for up to four selected characters. Start finds the
 * four walking-sound objects, attaches DestroyInvisible and pushOtherPlayerFilm to each active
 * character's mesh, and adds the active slots to a shared static counter. Each frame, Update first
 * checks the shared DestroyInvisible.spielzuende flag for the end-of-round sound and text switch.
 * It then advances the sound and countdown timers. Once the countdown has ended, it hands each
 * active slot to its own input method. Those methods push the matching SpawnPlayers rigidbody and
 * drive its Animator and walking sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FMODUnity;


public class FilmController : MonoBehaviour
{
    /// <summary>
    /// Idle timers, one per slot. Each D-pad press resets its timer to 0, and once the timer passes
    /// 0.3 s the run animation and walking sound stop.
    /// </summary>
    private float timer1;
    private float timer2;
    private float timer3;
    private float timer4;

    /// <summary>
    /// Each one counts up from the last Button0 press of its slot; past 0.1 s the "push" animator
    /// bool is cleared again.
    /// </summary>
    private float timer1push;
    private float timer2push;
    private float timer3push;
    private float timer4push;

    /// <summary>
    /// Captured when the component is created, so it refers to whatever array SpawnPlayers.rb held
    /// then. Index i belongs to gamepad i+1, and a null entry skips that slot's input in Update.
    /// </summary>
    private Rigidbody[] rbs = SpawnPlayers.rb;
    public Animator FadePanelAnim;

    /// <summary>
    /// Filled from CharacterSelection when the component is created.
    /// </summary>
    List<GameObject> player = CharacterSelection.myCharacters;
    List<string> characterTags = CharacterSelection.myCharactersTags;

    /// <summary>
    /// Static, so the value lasts across instances of this class. Start adds one for each slot
    /// whose selection is below 10, and this class never lowers it.
    /// </summary>
    public static int playerFinishedCounter = 0;
    /// <summary>
    /// One entry per slot holding a character index; entries equal to 10 are skipped when
    /// components are attached.
    /// </summary>
    int[] selectedPlayers = CharacterSelection.selectedCharacters;


    
    /// <summary>
    /// Shows 3, 2, 1, then START, then goes blank; doCountdown writes it every frame.
    /// </summary>
    public Text countdown;
    bool fertigTextDone;
    public Text fertigText;
    /// <summary>
    /// Grows by Time.deltaTime each frame, and only its truncated integer part is used by
    /// doCountdown.
    /// </summary>
    float timerCountdown;
    /// <summary>
    /// Public and static; Start sets it to 0, and from 0.6 s on, Update disables the CutOut emitter
    /// every frame.
    /// </summary>
    public static float soundResetTimer;

    //Kräfteempfang
    Vector3 forwardForce;
    /// <summary>
    /// Both vectors are set in Start and scaled by Time.deltaTime each frame before use, with the
    /// sign choosing the direction.
    /// </summary>
    Vector3 sidewaysForce;

    /// <summary>
    /// Written every frame in Update from the X-Axis and Y-Axis inputs, and nothing in this class
    /// reads them.
    /// </summary>
    public float x;
    public float y;


    /// <summary>
    /// Found by name in Start. Each one is moved onto its player's rigidbody while moving, and its
    /// StudioEventEmitter is switched on or off.
    /// </summary>
    GameObject walking1;
    GameObject walking2;
    GameObject walking3;
    GameObject walking4;

    // Start is called before the first frame update
    void Start()
    {

        // If a named object is absent, Find returns null, and the first GetComponent call on that
        // variable will throw.
        walking1 = GameObject.Find("WalkingPlayer1");
        walking2 = GameObject.Find("WalkingPlayer2");
        walking3 = GameObject.Find("WalkingPlayer3");
        walking4 = GameObject.Find("WalkingPlayer4");

        //Resetten vom Sound
        soundResetTimer = 0;

        //Film-Input-Kräfte--------------
        forwardForce = new Vector3(0, 0, 35);
        // With VelocityChange, each frame adds 35 * deltaTime to the velocity directly, ignoring
        // mass; at 60 fps that is about 0.58 units/s per frame.
        sidewaysForce = new Vector3(35, 0, 0);
        //------------------------------

        //entfernt die Outline bei ausgewählten Spielern- Filmanzeige
        for (int i = 0; i < selectedPlayers.Length; i++)
        {
            // Needs a GameObject tagged with characterTags at the selected index and a
            // SkinnedMeshRenderer below it; otherwise the next lines throw.
            if (selectedPlayers[i] != 10)
            {
                // This local player hides the field of the same name within the loop.
                GameObject player = GameObject.FindGameObjectWithTag(characterTags[selectedPlayers[i]]);
                GameObject playerMesh = player.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;
                playerMesh.AddComponent<DestroyInvisible>();
            }


        }
        //------------------------------------------------------------

        //timer resetten
        timer1 = 0f;
        // Resetting here makes the idle and push timers start from zero for each scene load.
        timer2 = 0f;
        timer3 = 0f;
        timer4 = 0f;

        // The push timers start at 0, so "push" is first cleared 0.1 s after input begins.
        timer1push = 0f;
        timer2push = 0f;
        timer3push = 0f;
        timer4push = 0f;


        //ANZAHL DER ACTIVEN SPIELER BESTIMMEN-----------------------------
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Counts selections below 10, while the other loops in this class test for != 10.
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                playerFinishedCounter++;


            }
        }
        //---------------------------------------------------------------

        //Pushen der Player im Film

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {

            // A second pass over the same slots, this time attaching pushOtherPlayerFilm to the
            // same mesh objects.
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                // Looks up the tag list through CharacterSelection.myCharactersTags directly
                // rather than through the characterTags field.
                GameObject player = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                GameObject playerMesh = player.GetComponentInChildren<SkinnedMeshRenderer>().gameObject; 
                playerMesh.AddComponent<pushOtherPlayerFilm>();
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Win-Text (wird gerandomised), Musik wird umgeschaltet, Laufgeräusche werden gestoppt

        if (DestroyInvisible.spielzuende && !fertigTextDone)
        {
            // Random.Range with int bounds excludes the upper bound, so any index 0 to Length-1
            // can be picked.
            fertigText.text = GameManager.endTexte[Random.Range(0, GameManager.endTexte.Length)];
            // Setting the flag makes this block run on only the first frame that spielzuende is
            // true.
            fertigTextDone = true;
            // Enabling the global-parameter trigger switches the soundtrack.
            GameObject.Find("SoundtrackPara").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
            // The coroutine plays the Yippie sound 0.5 s after the round ends.
            StartCoroutine(WaitWinner());
            // Only emitters of active slots are touched, because the walking object of an inactive
            // slot may not exist.
            if (CharacterSelection.selectedCharacters[0] != 10)
                walking1.GetComponent<StudioEventEmitter>().enabled = false;
            if (CharacterSelection.selectedCharacters[1] != 10)
                walking2.GetComponent<StudioEventEmitter>().enabled = false;
            if (CharacterSelection.selectedCharacters[2] != 10)
                walking3.GetComponent<StudioEventEmitter>().enabled = false;
            if (CharacterSelection.selectedCharacters[3] != 10)
                walking4.GetComponent<StudioEventEmitter>().enabled = false;
        }

        //Sound-Ressetting
        soundResetTimer += Time.deltaTime;
        // After 0.6 s this runs every frame, doing a Find and a GetComponent each time.
        if (soundResetTimer >= 0.6)
            GameObject.Find("CutOut").GetComponent<StudioEventEmitter>().enabled = false;

        //Countdown
        timerCountdown += Time.deltaTime;
        // Runs before the input check, so countdownEnded is already current in the same frame.
        doCountdown();

        //Im Film-- Jeder Spieler bereich seine Kontrollierten Sportler via Gamepad
        if (countdownEnded && !DestroyInvisible.lastPlayer)
        {
            // Input stops for all slots as soon as DestroyInvisible.lastPlayer is true, even
            // before spielzuende switches the music.
            if (CharacterSelection.selectedCharacters[0] != 10 && rbs[0] != null)
                checkInputJoystick_1();
            if (CharacterSelection.selectedCharacters[1] != 10 && rbs[1] != null)
                checkInputJoystick_2();
            if (CharacterSelection.selectedCharacters[2] != 10 && rbs[2] != null)
                checkInputJoystick_3();
            if (CharacterSelection.selectedCharacters[3] != 10 && rbs[3] != null)
                checkInputJoystick_4();
            
        }

        // Für Debug-Zwecke - Achsenwerte des Gamepads - kann auch genutzt werden um Axisnamen zu prüfen
        x = Input.GetAxis("X-Axis");
        // Axis names must exist in the Input Manager, or GetAxis throws.
        y = Input.GetAxis("Y-Axis");
        
    }

    IEnumerator WaitWinner()
    {
        // The wait uses scaled time, so it stretches if Time.timeScale is below 1.
        yield return new WaitForSeconds(0.5f);
        // Enabling the emitter starts its event.
        GameObject.Find("Yippie").GetComponent<StudioEventEmitter>().enabled = true;
    }

    //Spielerbewegung für Joystick 1 (Spieler 1)
    private void checkInputJoystick_1()
    {
        // Der TImer, lässt die animation nach einer bestimmten Zeit auslaufen. 
        timer1 += Time.deltaTime;
        // Both timers run only while this method is called, so they pause before the countdown
        // ends and after lastPlayer is set.
        timer1push += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            // GetKeyDown fires on one frame per press, so holding the button does not keep
            // resetting timer1push.
            rbs[0].GetComponent<Animator>().SetBool("push", true);
            timer1push = 0f;
            Debug.Log("Push1");
            
        }

        // The exact comparison means movement happens only when the axis reads exactly 1. If X and
        // Y are both held, both blocks run: the forces add up, and the later Y rotation wins.
        if (Input.GetAxis("DPadX1") == 1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            // Moving the sound object onto the rigidbody keeps the walking sound positioned at
            // that player.
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<StudioEventEmitter>().enabled = true;
            //Speed des Spielers wird auf eine konkrete Zahl begrenzt (GameManager.maxVelocity)
            timer1 = 0;
            // The check happens before the push, so speed can exceed maxVelocity by one frame's
            // increment.
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                //Addforce ist die angewandte Kraft auf den Spieler (Richtung x oder z)
                rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            //Quarterion für die Ausrichtung des Spielers in der Laufrichtung
            Quaternion newAngle1 = Quaternion.Euler(0, 90, 0);
            // Each frame closes 10% of the remaining angle toward 90° yaw, so the turn eases in
            // and depends on frame rate.
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, newAngle1, 0.1f);

        }
        // Left: negative x force and -90° yaw.
        if (Input.GetAxis("DPadX1") == -1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<StudioEventEmitter>().enabled = true;
            timer1 = 0;
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, -90, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, newAngle1, 0.1f);

        }


        // Up: positive z force and 0° yaw.
        if (Input.GetAxis("DPadY1") == 1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<StudioEventEmitter>().enabled = true;
            timer1 = 0;
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 0, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, newAngle1, 0.1f);

        }
        // Down: negative z force and 180° yaw.
        if (Input.GetAxis("DPadY1") == -1)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", true);
            walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
            walking1.GetComponent<StudioEventEmitter>().enabled = true;
            timer1 = 0;
            if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[0].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 180, 0);
            rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, newAngle1, 0.1f);

        }

        //bewegung stoppen nach bestimmtem timer, Sound wird entwendet
        if (timer1 > 0.3)
        {
            rbs[0].GetComponent<Animator>().SetBool("run", false);
            walking1.GetComponent<StudioEventEmitter>().enabled = false;
        }
        // For example, if Button0 is pressed at t=0, the bool stays true until the first frame
        // after t=0.1.
        if (timer1push > 0.1)
        {
            rbs[0].GetComponent<Animator>().SetBool("push", false);
            
        }
    }

    //Spielerbewegung für Joystick 2 (Spieler 2)
    private void checkInputJoystick_2()
    {
        // Same flow as slot 1, but driven by Joystick2Button0, the DPadX2/DPadY2 axes, rbs[1] and
        // walking2.
        timer2 += Time.deltaTime;
        timer2push += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            rbs[1].GetComponent<Animator>().SetBool("push", true);
            timer2push = 0f;
            Debug.Log("Push2");
        }

            // Right: +x force and 90° yaw.
            if (Input.GetAxis("DPadX2") == 1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<StudioEventEmitter>().enabled = true;
            timer2 = 0;
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 90, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, newAngle1, 0.1f);

        }
        // Left: -x force and -90° yaw.
        if (Input.GetAxis("DPadX2") == -1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<StudioEventEmitter>().enabled = true;
            timer2 = 0;
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, -90, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, newAngle1, 0.1f);

        }


        // Up: +z force and 0° yaw.
        if (Input.GetAxis("DPadY2") == 1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<StudioEventEmitter>().enabled = true;
            timer2 = 0;
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 0, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, newAngle1, 0.1f);

        }
        // Down: -z force and 180° yaw.
        if (Input.GetAxis("DPadY2") == -1)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", true);
            walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
            walking2.GetComponent<StudioEventEmitter>().enabled = true;
            timer2 = 0;
            if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[1].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 180, 0);
            rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, newAngle1, 0.1f);

        }

        //bewegung stoppen nach bestimmtem timer, Sound wird entwendet
        if (timer2 > 0.3)
        {
            rbs[1].GetComponent<Animator>().SetBool("run", false);
            walking2.GetComponent<StudioEventEmitter>().enabled = false;
        }
        if (timer2push > 0.1)
        {
            rbs[1].GetComponent<Animator>().SetBool("push", false);

        }
    }

    //Spielerbewegung für Joystick 3 (Spieler3)
    private void checkInputJoystick_3()
    {
        // Same flow as slot 1, but driven by Joystick3Button0, the DPadX3/DPadY3 axes, rbs[2] and
        // walking3.
        timer3 += Time.deltaTime;
        timer3push += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            Debug.Log("Psuh3");
            rbs[2].GetComponent<Animator>().SetBool("push", true);
            timer3push = 0f;
        }

        // Right: +x force and 90° yaw.
        if (Input.GetAxis("DPadX3") == 1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<StudioEventEmitter>().enabled = true;
            timer3 = 0;
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 90, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, newAngle1, 0.1f);

        }
        // Left: -x force and -90° yaw.
        if (Input.GetAxis("DPadX3") == -1)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", true);
            walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
            walking3.GetComponent<StudioEventEmitter>().enabled = true;
            timer3 = 0;
            if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[2].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, -90, 0);
            rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, newAngle1, 0.1f);

        }


		// Up: +z force and 0° yaw.
		if (Input.GetAxis("DPadY3") == 1) 
		{
			rbs[2].GetComponent<Animator>().SetBool("run", true);
			walking3.transform.position = new Vector3 (rbs [2].transform.position.x, rbs [2].transform.position.y, rbs [2].transform.position.z);
			walking3.GetComponent<StudioEventEmitter> ().enabled = true;
			timer3 = 0;
			if (rbs [2].velocity.magnitude <= GameManager.maxVelocity) 
			{
				rbs [2].AddForce (forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			Quaternion newAngle1 = Quaternion.Euler (0, 0, 0);
			rbs [2].rotation = Quaternion.Slerp (rbs [2].rotation, newAngle1, 0.1f);

		}
		// Down: -z force and 180° yaw.
		if (Input.GetAxis ("DPadY3") == -1) 
		{
			rbs [2].GetComponent<Animator> ().SetBool ("run", true);
			walking3.transform.position = new Vector3 (rbs [2].transform.position.x, rbs [2].transform.position.y, rbs [2].transform.position.z);
			walking3.GetComponent<StudioEventEmitter> ().enabled = true;
			timer3 = 0;
			if (rbs [2].velocity.magnitude <= GameManager.maxVelocity) 
			{
				rbs [2].AddForce (-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			Quaternion newAngle1 = Quaternion.Euler (0, 180, 0);
			rbs [2].rotation = Quaternion.Slerp (rbs [2].rotation, newAngle1, 0.1f);

		}

        //bewegung stoppen nach bestimmtem timer, Sound wird entwendet
        if (timer3 > 0.3)
        {
            rbs[2].GetComponent<Animator>().SetBool("run", false);
            walking3.GetComponent<StudioEventEmitter>().enabled = false;
        }

        if (timer3push > 0.1)
        {
            rbs[2].GetComponent<Animator>().SetBool("push", false);

        }
    }
    
    //Spielerbewegung für Joystick 4 (Spieler 4)
    private void checkInputJoystick_4()
    {
        // Same flow as slot 1, but driven by Joystick4Button0, the DPadX4/DPadY4 axes, rbs[3] and
        // walking4, with no log line on push.
        timer4 += Time.deltaTime;
        timer4push += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            rbs[3].GetComponent<Animator>().SetBool("push", true);
            timer4push = 0f;
        }

        // Right: +x force and 90° yaw.
        if (Input.GetAxis("DPadX4") == 1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<StudioEventEmitter>().enabled = true;
            timer4 = 0;
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 90, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, newAngle1, 0.1f);

        }
        // Left: -x force and -90° yaw.
        if (Input.GetAxis("DPadX4") == -1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<StudioEventEmitter>().enabled = true;
            timer4 = 0;
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, -90, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, newAngle1, 0.1f);

        }


        // Up: +z force and 0° yaw.
        if (Input.GetAxis("DPadY4") == 1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<StudioEventEmitter>().enabled = true;
            timer4 = 0;
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
                rbs[3].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 0, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, newAngle1, 0.1f);
        }
        // Down: -z force and 180° yaw.
        if (Input.GetAxis("DPadY4") == -1)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", true);
            walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
            walking4.GetComponent<StudioEventEmitter>().enabled = true;
            timer4 = 0;
            if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
            {
               rbs[3].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
            }
            Quaternion newAngle1 = Quaternion.Euler(0, 180, 0);
            rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, newAngle1, 0.1f);

        }

        //bewegung stoppen nach bestimmtem timer, Sound wird entwendet
        if (timer4 > 0.3)
        {
            rbs[3].GetComponent<Animator>().SetBool("run", false);
            walking4.GetComponent<StudioEventEmitter>().enabled = false;
        }

        // This check runs even on frames without a press, so it clears "push" on every frame after
        // 0.1 s.
        if (timer4push > 0.1)
        {
            rbs[3].GetComponent<Animator>().SetBool("push", false);

        }
    }


    /// <summary>
    /// Public, so other components can read it; doCountdown only ever sets it to true.
    /// </summary>
    public bool countdownEnded;
    //Countdown vor der Film-Übertragung
    void doCountdown()
    {
        // Truncation makes this true from timerCountdown 4.0 on, so input starts one second after
        // START appears.
        if ((int)timerCountdown > 3)
        {
            countdownEnded = true;
            countdown.text = string.Empty;
        }
        if ((int)timerCountdown < 3)
        {
            // For example, at 0.5 s it shows (int)3.5 = 3, at 1.5 s it shows 2, and at 2.5 s it
            // shows 1. A 4 is never shown, because the timer is already above 0 the first time
            // this runs.
            countdown.text = string.Empty + (int)(4 - timerCountdown);
        }

        // This branch holds from 3.0 s to just under 4.0 s, so START shows for one second and the
        // soundtrack emitter is re-enabled on every frame of it.
        if ((int)timerCountdown == 3)
        {
            countdown.text = "START";
            GameObject.Find("FilmSoundtrack").GetComponent<StudioEventEmitter>().enabled = true;
        }
    }

}
