/*
 * Runs a last-player-standing minigame for up to four slots: each occupied slot steers one
 * rigidbody with its own joystick's D-pad and push button, and falling into this object's trigger
 * volume adds that player to the ranking. Start counts the players, adds pushOtherPlayer to each
 * player's skinned mesh and looks up the footstep sound objects. Update runs a crow sound cycle
 * and a countdown, then polls one checkInputJoystick method per occupied slot. Once at most one
 * player is left, the survivor is ranked, input and the trigger stop, an end text is shown and the
 * hand-off to the next level is scheduled through wait and NextLvl.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

public class wuerfel_control : MonoBehaviour
{
	/// <summary>
	/// A field initializer, so it runs when the component is created, before Start, and keeps
	/// whatever array SpawnPlayers.rb refers to at that moment. Index i here is the same slot index
	/// i used in CharacterSelection.selectedCharacters and matches joystick i+1.
	/// </summary>
	Rigidbody[] rbs = SpawnPlayers.rb;
	Vector3 forwardForce;
	Vector3 sidewaysForce;
	Vector3 tempDirection;
	Vector3 fromDirection;
	/// <summary>
	/// Players still on the field: set in Start from the slots whose character index is below 10,
	/// and lowered in OnTriggerEnter. When it reaches 1 or less, Update ends the round.
	/// </summary>
	int howManyPlayers = 0;
	bool[] isDead;
	private float timer1 = 0f;
	private float timer2 = 0f;
	private float timer3 = 0f;
	private float timer4 = 0f;
	/// <summary>
	/// Time since each slot last pressed its push button; checkInputJoystick clears that slot's
	/// "push" animator bool once its timer passes 0.1 s.
	/// </summary>
	private float timerpush1;
	private float timerpush2;
	private float timerpush3;
	private float timerpush4;

	bool[] hasRotatedToRight;
	bool[] hasRotatedToLeft;
	bool[] hasRotatedBackwards;
	bool[] hasRotatedForwards;
	public Animator FadePanelAnim;

	/// <summary>
	/// Seconds since the scene started; only the countdown in Update reads it.
	/// </summary>
	private float startTimer;
	private int startTimerInt;
	public Text startTimerText;
	public Text fertigText;
	private bool fertigTextDone = false;
	/// <summary>
	/// Set once the round has ended; from then on Update polls no more joystick input.
	/// </summary>
	private bool spelgereed = false;
	/// <summary>
	/// Random length of the first crow-sound pause, in seconds. It is drawn only once, in Start, so
	/// every cycle afterwards uses the same value.
	/// </summary>
	private float crowTimerTarget;
	private float crowTimer;

	/// <summary>
	/// Footstep sound objects, one per slot. checkInputJoystick moves each one to its player and
	/// turns its StudioEventEmitter on while that player runs.
	/// </summary>
	GameObject walking1;
	GameObject walking2;
	GameObject walking3;
	GameObject walking4;

	// Start is called before the first frame update
	void Start()
	{
		// GameObject.Find returns null for a missing name, and later uses of these fields would
		// then throw, so the scene must contain all four objects.
		walking1 = GameObject.Find("walking1");
		walking2 = GameObject.Find("walking2");
		walking3 = GameObject.Find("walking3");
		walking4 = GameObject.Find("walking4");

		//sound
		crowTimer = 0f;
		// The float overload of Random.Range, so any value from 2.5 to 4.5 can come out.
		crowTimerTarget = Random.Range(2.5f, 4.5f);

		howManyPlayers = 0; // Initialize howManyPlayers
							//force für bewegung
		forwardForce = new Vector3(0f, 0f, 35f);
		// Applied as a velocity change scaled by deltaTime, so 35 means 35 units/s gained per
		// second of input; at 60 fps one frame adds about 35 × 0.0167 ≈ 0.58 units/s.
		sidewaysForce = new Vector3(35f, 0f, 0f);
		// Slot value 10 marks an empty slot; any index below 10 counts as a player.
		for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
		{
			if (CharacterSelection.selectedCharacters[i] < 10)
			{
				howManyPlayers++;
			}
		}
		isDead = new bool[howManyPlayers];
		timer1 = 0f;
		timer2 = 0f;
		timer3 = 0f;
		timer4 = 0f;
		timerpush1 = 0f;
		timerpush2 = 0f;
		timerpush3 = 0f;
		timerpush4 = 0f;
		//rotations bools
		hasRotatedForwards = new bool[4];
		hasRotatedBackwards = new bool[4];
		hasRotatedToRight = new bool[4];
		hasRotatedToLeft = new bool[4];
		// rotations bool wird für alle Spieler auf forwards getsettet
		for (int i = 0; i < hasRotatedForwards.Length; i++)
		{
			hasRotatedToRight[i] = false;
			hasRotatedToLeft[i] = false;
			hasRotatedBackwards[i] = false;
			hasRotatedForwards[i] = true;
		}

		// Körpe rwird die tages geobsst damit man schubsen kann
		for (int k = 0; k < CharacterSelection.selectedCharacters.Length; k++)
		{
			// The player object is found by the tag stored for its character index, and
			// pushOtherPlayer is attached to the object that holds its SkinnedMeshRenderer.
			if (CharacterSelection.selectedCharacters[k] != 10)
			{
				GameObject player = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[k]]);
				GameObject skin = player.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;
				skin.AddComponent<pushOtherPlayer>();
			}
		}
		// The quiet music emitter starts off and is only touched again when the round ends.
		GameObject.Find("WuerfelQuiet").GetComponent<StudioEventEmitter>().enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
		// Crow cycle: the emitter turns on when crowTimer reaches crowTimerTarget and off one
		// second later, when crowTimer is reset. With a target of 3.2 it is on from 3.2 s to 4.2 s
		// and then every 4.2 s after that.
		crowTimer += Time.deltaTime;
		//StartTimer
		startTimer += Time.deltaTime;
		// Countdown value: (int) truncates, so startTimer 0.5 gives 3, 2.9 gives 1, 3.2 gives 0
		// (shows "START"), and 4.0 gives -1, when control begins. Players can therefore move from
		// the fourth second on.
		startTimerInt = 3 - (int)startTimer;
		//sounds

		if (crowTimer >= crowTimerTarget)
		{
			GameObject.Find("Crows").GetComponent<StudioEventEmitter>().enabled = true;
		}
		if (crowTimer >= crowTimerTarget + 1)
		{
			GameObject.Find("Crows").GetComponent<StudioEventEmitter>().enabled = false;
			crowTimer = 0f;
		}
		// While the value is above 0 the number is written and the start sequence emitter is
		// enabled each frame; after that the music emitter is enabled each frame during the
		// "START" second.
		if (startTimerInt > 0)
		{
			startTimerText.text = startTimerInt.ToString();
			GameObject.Find("Startsequenz").GetComponent<StudioEventEmitter>().enabled = true;
		}
		else if (startTimerInt == 0)
		{
			startTimerText.text = "START";
			GameObject.Find("WuerfelMusic").GetComponent<StudioEventEmitter>().enabled = true;
		}
		else
		{
			// Every branch below runs only from the fourth second on.
			startTimerText.text = string.Empty;
			//Bewegungen der Player, wenn nicht fertig gespielt wurde
			if (CharacterSelection.selectedCharacters[0] != 10 && spelgereed == false)
			{
				// Only occupied slots are polled, and none once spelgereed is true. Each slot uses
				// its own joystick and its own rbs entry, so selectedCharacters must have at least
				// four entries.
				checkInputJoystick_1();
			}
			if (CharacterSelection.selectedCharacters[1] != 10 && spelgereed == false)
			{
				checkInputJoystick_2();
			}
			if (CharacterSelection.selectedCharacters[2] != 10 && spelgereed == false)
			{
				checkInputJoystick_3();
			}
			if (CharacterSelection.selectedCharacters[3] != 10 && spelgereed == false)
			{
				checkInputJoystick_4();
			}
			// wenn ein Player ins Wasser gefallen ist und es nur noch einen Player gibt, gehts weiter
			if (howManyPlayers <= 1)
			{
				bool already;
				// Appends every occupied slot whose tag is not yet in the rank list, which after
				// the falls leaves only the players still standing, and marks them as winners.
				// After the first pass all are listed, so later frames add nothing.
				for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
				{
					// wenn ein Player im Wasse ist, kriegt er den letzten Platz
					if (CharacterSelection.selectedCharacters[i] != 10)
					{
						already = false;
						// Linear scan of the rank list; already ends up true if this slot's tag
						// matches any entry.
						for (int j = 0; j < RankingManager.playerObjectRankList.Count; j++)
						{
							if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == RankingManager.playerObjectRankList[j])
							{
								already = true;
							}
						}
						if (already == false)
						{
							RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
							// The survivor's animator goes from running to the "winner" state, and
							// the winner sound and quiet music start while the loud music stops.
							rbs[i].GetComponent<Animator>().SetBool("run", false);
							rbs[i].GetComponent<Animator>().SetBool("winner", true);
							GameObject.Find("Winner").GetComponent<StudioEventEmitter>().enabled = true;
							GameObject.Find("WuerfelQuiet").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
							GameObject.Find("WuerfelLoud").GetComponent<StudioEventEmitter>().enabled = false;
						}
					}
				}
				// Stops input polling in the next frames. Turning off the BoxCollider means no
				// further OnTriggerEnter calls can change the ranking or howManyPlayers.
				spelgereed = true;
				//colider bricht hier Game ab, wenn ihn ein player berührt im wasser
				GetComponent<BoxCollider>().enabled = false;

				// Hier fängt fertig Zeugs an
				if (fertigTextDone == false)
				{
					// Random.Range with ints excludes the max, so any index of endTexte can be
					// picked. fertigTextDone makes the text, the sound stops and the hand-off run once.
					fertigText.text = GameManager.endTexte[Random.Range(0, GameManager.endTexte.Length)];

					fertigTextDone = true;

					// Silences every occupied slot's footsteps and stops its run animation, since
					// input polling, which would otherwise clear them after 0.15 s, no longer
					// runs.
					if (CharacterSelection.selectedCharacters[0] != 10)
					{
						Debug.Log("Vor beidem");
						walking1.GetComponent<StudioEventEmitter>().enabled = false;
						rbs[0].GetComponent<Animator>().SetBool("run", false);
						Debug.Log("Nach beidem");
					}
					if (CharacterSelection.selectedCharacters[1] != 10)
					{
						walking2.GetComponent<StudioEventEmitter>().enabled = false;
						rbs[1].GetComponent<Animator>().SetBool("run", false);
					}
					if (CharacterSelection.selectedCharacters[2] != 10)
					{
						walking3.GetComponent<StudioEventEmitter>().enabled = false;
						rbs[2].GetComponent<Animator>().SetBool("run", false);
					}
					if (CharacterSelection.selectedCharacters[3] != 10)
					{
						walking4.GetComponent<StudioEventEmitter>().enabled = false;
						rbs[3].GetComponent<Animator>().SetBool("run", false);
					}
					// Invoke finds the method by its name string, so renaming wait breaks this
					// call without a compiler error.
					Invoke("wait", GameManager.pastGameDelay);
				}
			}
		}
	}
	/// <summary>
	/// Starts the fade-out through the "isReady" animator bool and gives it 1.2 s before the level
	/// changes.
	/// </summary>
	void wait()
	{
		FadePanelAnim.SetBool("isReady", true);
		// Also called by name, so NextLvl must keep this name.
		Invoke("NextLvl", 1.2f);
	}
	/// <summary>
	/// Hands control back to GameManager once the fade has had its time.
	/// </summary>
	void NextLvl()
	{
		GameManager.pastMinigame();
	}

	//spieler die im Wasser "sterben" werden zur Rangliste hinzugefügt

	private void OnTriggerEnter(Collider other)
	{
		// Fires whenever a collider enters this object's trigger, including one on a player that
		// fell into the water.
		Debug.Log("Wir sind hier drinne und adden jetzt den Player: " + other);
		// Compares the entering collider's tag with each occupied slot's character tag. Each match
		// not yet ranked adds a rank entry and lowers the live count, so ranks fill in the order
		// players fall.
		for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
		{
			// The Contains check keeps a player from being ranked twice if its collider enters
			// again.
			if (CharacterSelection.selectedCharacters[i] != 10 && CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == other.tag && !RankingManager.playerObjectRankList.Contains(other.tag))
			{
				RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
				// When this drops to 1 or less, the next Update ends the round.
				howManyPlayers--;
			}
		}
		Debug.Log("Anzahl Players:" + howManyPlayers);
	}

	/// <summary>
	/// Runs each frame for slot 0 with joystick 1. The three methods below repeat this logic for
	/// slots 1 to 3 with joysticks 2 to 4, the DPadX/DPadY axes suffixed 2 to 4 and walking2 to
	/// walking4.
	/// </summary>
	void checkInputJoystick_1()
	{
		timer1 += Time.deltaTime;
		timerpush1 += Time.deltaTime;

		// GetKeyDown is true only in the frame the button goes down, so holding it sets "push"
		// once and restarts timerpush1.
		if (Input.GetKeyDown(KeyCode.Joystick1Button0))
		{
			Debug.Log("push");
			rbs[0].GetComponent<Animator>().SetBool("push", true);
			timerpush1 = 0f;
			Debug.Log("PushÉdned");
		}

		// Only an exact axis value of 1 or -1 counts, so partial deflection is ignored. An X and a
		// Y direction can both act in the same frame and add their forces.
		if (Input.GetAxis("DPadX1") == 1)
		{
			// The speed is checked before force is added, so one frame can push the speed slightly
			// above GameManager.maxVelocity.
			if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
			}

			rbs[0].GetComponent<Animator>().SetBool("run", true);
			// Keeps the footstep emitter at the player so the sound comes from where the player is
			// running.
			walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
			walking1.GetComponent<StudioEventEmitter>().enabled = true;

			// Resetting timer1 keeps the run animation and footsteps on while input continues.
			timer1 = 0f;

			// Axis +1 on X pushes toward negative x and turns the player toward a yaw of -90
			// degrees; the other three branches use +90, 180 and 0 in the same way.
			Quaternion target = Quaternion.Euler(0f, -90f, 0f);
			// Each frame turns the player 10% of the way from its current rotation toward the
			// target, so the turn eases in over several frames instead of snapping.
			rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
		}

		// Mirror of the branch above: force along +x and a yaw of 90 degrees.
		if (Input.GetAxis("DPadX1") == -1)
		{
			if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
			{
				//adds force to the objects rigidbody
				rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
			}

			rbs[0].GetComponent<Animator>().SetBool("run", true);
			walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
			walking1.GetComponent<StudioEventEmitter>().enabled = true;

			timer1 = 0f;

			Quaternion target = Quaternion.Euler(0f, 90f, 0f);
			rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
		}

		// Axis +1 on Y pushes along -z and faces 180 degrees; -1 pushes along +z and faces 0.
		if (Input.GetAxis("DPadY1") == 1)
		{
			if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
			{

				//adds force to the objects rigidbody
				rbs[0].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);

			}

			rbs[0].GetComponent<Animator>().SetBool("run", true);
			walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
			walking1.GetComponent<StudioEventEmitter>().enabled = true;
			timer1 = 0f;

			Quaternion target = Quaternion.Euler(0f, 180f, 0f);
			rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
		}

		if (Input.GetAxis("DPadY1") == -1)
		{
			if (rbs[0].velocity.magnitude <= GameManager.maxVelocity)
			{

				//adds force to the objects rigidbody
				rbs[0].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);

			}

			rbs[0].GetComponent<Animator>().SetBool("run", true);
			walking1.transform.position = new Vector3(rbs[0].transform.position.x, rbs[0].transform.position.y, rbs[0].transform.position.z);
			walking1.GetComponent<StudioEventEmitter>().enabled = true;
			timer1 = 0f;

			Quaternion target = Quaternion.Euler(0f, 0f, 0f);
			rbs[0].rotation = Quaternion.Slerp(rbs[0].rotation, target, 0.1f);
		}

		// With no D-pad input for more than 0.15 s, the run animation and footsteps stop; they are
		// set again this same frame only if input resets timer1.
		if (timer1 > 0.15)
		{
			rbs[0].GetComponent<Animator>().SetBool("run", false);
			walking1.GetComponent<StudioEventEmitter>().enabled = false;
		}
		// "push" is cleared 0.1 s after the last press, long enough for the animator to notice it.
		if (timerpush1 > 0.1)
		{
			rbs[0].GetComponent<Animator>().SetBool("push", false);
		}
	}

	/// <summary>
	/// Slot 1, joystick 2: the same steps as checkInputJoystick_1, with walking2, timer2 and
	/// timerpush2.
	/// </summary>
	void checkInputJoystick_2()
	{
		timer2 += Time.deltaTime;
		timerpush2 += Time.deltaTime;

		// Unlike slot 0, no log message is written on a push.
		if (Input.GetKeyDown(KeyCode.Joystick2Button0))
		{
			rbs[1].GetComponent<Animator>().SetBool("push", true);
			timerpush2 = 0f;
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

			Quaternion target = Quaternion.Euler(0f, -90f, 0f);
			rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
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

			Quaternion target = Quaternion.Euler(0f, 90f, 0f);
			rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
		}
		if (Input.GetAxis("DPadY2") == 1)
		{
			if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[1].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			rbs[1].GetComponent<Animator>().SetBool("run", true);
			walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
			walking2.GetComponent<StudioEventEmitter>().enabled = true;

			timer2 = 0f;

			Quaternion target = Quaternion.Euler(0f, 180f, 0f);
			rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
		}
		if (Input.GetAxis("DPadY2") == -1)
		{
			if (rbs[1].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[1].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			rbs[1].GetComponent<Animator>().SetBool("run", true);
			walking2.transform.position = new Vector3(rbs[1].transform.position.x, rbs[1].transform.position.y, rbs[1].transform.position.z);
			walking2.GetComponent<StudioEventEmitter>().enabled = true;

			timer2 = 0f;

			Quaternion target = Quaternion.Euler(0f, 0f, 0f);
			rbs[1].rotation = Quaternion.Slerp(rbs[1].rotation, target, 0.1f);
		}
		if (timer2 > 0.15)
		{
			rbs[1].GetComponent<Animator>().SetBool("run", false);
			walking2.GetComponent<StudioEventEmitter>().enabled = false;
		}
		if (timerpush2 > 0.1)
		{
			rbs[1].GetComponent<Animator>().SetBool("push", false);
		}

	}
	/// <summary>
	/// Slot 2, joystick 3: the same steps with rbs[2], walking3, timer3 and timerpush3.
	/// </summary>
	void checkInputJoystick_3()
	{
		timer3 += Time.deltaTime;
		timerpush3 += Time.deltaTime;

		if (Input.GetKeyDown(KeyCode.Joystick3Button0))
		{
			rbs[2].GetComponent<Animator>().SetBool("push", true);
			timerpush3 = 0f;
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

			Quaternion target = Quaternion.Euler(0f, -90f, 0f);
			rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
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

			Quaternion target = Quaternion.Euler(0f, 90f, 0f);
			rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
		}
		if (Input.GetAxis("DPadY3") == 1)
		{
			if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[2].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			rbs[2].GetComponent<Animator>().SetBool("run", true);
			walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
			walking3.GetComponent<StudioEventEmitter>().enabled = true;

			timer3 = 0f;

			Quaternion target = Quaternion.Euler(0f, 180f, 0f);
			rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);

		}

		if (Input.GetAxis("DPadY3") == -1)
		{
			if (rbs[2].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[2].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			rbs[2].GetComponent<Animator>().SetBool("run", true);
			walking3.transform.position = new Vector3(rbs[2].transform.position.x, rbs[2].transform.position.y, rbs[2].transform.position.z);
			walking3.GetComponent<StudioEventEmitter>().enabled = true;

			timer3 = 0f;

			Quaternion target = Quaternion.Euler(0f, 0f, 0f);
			rbs[2].rotation = Quaternion.Slerp(rbs[2].rotation, target, 0.1f);
		}
		if (timer3 > 0.15)
		{
			rbs[2].GetComponent<Animator>().SetBool("run", false);
			walking3.GetComponent<StudioEventEmitter>().enabled = false;
		}
		if (timerpush3 > 0.1)
		{
			rbs[2].GetComponent<Animator>().SetBool("push", false);
		}
	}
	/// <summary>
	/// Slot 3, joystick 4: the same steps with rbs[3], walking4, timer4 and timerpush4.
	/// </summary>
	void checkInputJoystick_4()
	{
		timer4 += Time.deltaTime;
		timerpush4 += Time.deltaTime;

		if (Input.GetKeyDown(KeyCode.Joystick4Button0))
		{
			rbs[3].GetComponent<Animator>().SetBool("push", true);
			timerpush4 = 0f;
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

			Quaternion target = Quaternion.Euler(0f, -90f, 0f);
			rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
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

			Quaternion target = Quaternion.Euler(0f, 90f, 0f);
			rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
		}
		if (Input.GetAxis("DPadY4") == 1)
		{
			if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[3].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			rbs[3].GetComponent<Animator>().SetBool("run", true);
			walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
			walking4.GetComponent<StudioEventEmitter>().enabled = true;

			timer4 = 0f;

			Quaternion target = Quaternion.Euler(0f, 180f, 0f);
			rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);

		}

		if (Input.GetAxis("DPadY4") == -1)
		{
			if (rbs[3].velocity.magnitude <= GameManager.maxVelocity)
			{
				rbs[3].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
			}
			rbs[3].GetComponent<Animator>().SetBool("run", true);
			walking4.transform.position = new Vector3(rbs[3].transform.position.x, rbs[3].transform.position.y, rbs[3].transform.position.z);
			walking4.GetComponent<StudioEventEmitter>().enabled = true;

			timer4 = 0f;

			Quaternion target = Quaternion.Euler(0f, 0f, 0f);
			rbs[3].rotation = Quaternion.Slerp(rbs[3].rotation, target, 0.1f);
		}
		if (timer4 > 0.15)
		{
			rbs[3].GetComponent<Animator>().SetBool("run", false);
			walking4.GetComponent<StudioEventEmitter>().enabled = false;
		}
		if (timerpush4 > 0.1)
		{
			rbs[3].GetComponent<Animator>().SetBool("push", false);
		}
	}
}
