/*
 * Collects ready presses for the players in GameManager.player. Start marks which joystick numbers
 * 1 to 4 belong to players and disables all bing emitters. Update polls button 0 only for those
 * joysticks. A press marks that joystick's ready slot in After_Menu and shows its check button and
 * light. The first press per joystick enables the next bing and increments
 * doYouWantToStartCounter, which After_Menu compares with the player count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FMODUnity;
using FMOD.Studio;

public class After_Menu_Controller : MonoBehaviour {

	After_Menu readyScreen;

	public GameObject[] checkButtons;
	public GameObject[] lights;
	public StudioEventEmitter[] bingSounds;

	bool one, two, three, four;

	bool onePressed, twoPressed, threePressed, fourPressed;

	int checkIndex;
	int howManyPlayers;
	/// <summary>
	/// Goes up once per joystick, so it can reach the player count only after each present player
	/// has pressed.
	/// </summary>
	public int doYouWantToStartCounter;

	int howManyBings;
	int whichBingToPlay;




	// Use this for initialization
	void Start () {
		howManyBings = GameManager.player.Count;
		// With two players this starts at 2, so their two presses enable bingSounds 2 and 3 in
		// turn.
		whichBingToPlay = 4 - howManyBings;

		howManyPlayers = 0;
		readyScreen = FindObjectOfType<After_Menu> ();

		// A joystick number outside 1 to 4 sets no flag, so that player is never polled.
		for (int i = 0; i < GameManager.player.Count; i++) {
			if (GameManager.player [i].joystickNumber == 1) {
				one = true;
			}

			if (GameManager.player [i].joystickNumber == 2) {
				two = true;
			}

			if (GameManager.player [i].joystickNumber == 3) {
				three = true;
			}

			if (GameManager.player [i].joystickNumber == 4) {
				four = true;
			}
		}

		for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++) {
			if (CharacterSelection.selectedCharacters [i] != 10) {
				howManyPlayers++;
			}
		}

		for (int i = 0; i < bingSounds.Length; i++) {
			bingSounds [i].enabled = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (one == true) {
			checkInputJoystick_1 ();
		}

		if (two == true) {
			checkInputJoystick_2 ();
		}

		if (three == true) {
			checkInputJoystick_3 ();
		}

		if (four == true) {
			checkInputJoystick_4 ();
		}
	}

	void playPing() {
		// Each call enables the emitter at the current index and moves on to the next one.
		bingSounds [whichBingToPlay].enabled = true;
		whichBingToPlay++;

	}

	void checkInputJoystick_1() {

		if (Input.GetKeyDown (KeyCode.Joystick1Button0)) {
			readyScreen.playerReadyArray [0] = true;
			checkButtons[0].SetActive(true);
			lights [0].SetActive (true);

			// Later presses only re-show the check and light; the counter and bing advance once
			// per joystick.
			if (onePressed == false) {
				playPing ();
				doYouWantToStartCounter++;
				onePressed = true;
			}
		}

			
	}


	void checkInputJoystick_2() {

		if (Input.GetKeyDown (KeyCode.Joystick2Button0)) {
			readyScreen.playerReadyArray [1] = true;
			checkButtons[1].SetActive(true);
			lights [1].SetActive (true);

			if (twoPressed == false) {
				playPing ();
				doYouWantToStartCounter++;
				twoPressed = true;
			}
		}
	}

	void checkInputJoystick_3() {

		if (Input.GetKeyDown (KeyCode.Joystick3Button0)) {
			readyScreen.playerReadyArray [2] = true;
			checkButtons[2].SetActive(true);
			lights [2].SetActive (true);

			if (threePressed == false) {
				playPing ();
				doYouWantToStartCounter++;
				threePressed = true;
			}
		}

	}

	void checkInputJoystick_4() {

		if (Input.GetKeyDown (KeyCode.Joystick4Button0)) {
			readyScreen.playerReadyArray [3] = true;
			checkButtons[3].SetActive(true);
			lights [3].SetActive (true);

			if (fourPressed == false) {
				playPing ();
				doYouWantToStartCounter++;
				fourPressed = true;
			}
		}
	}
}
