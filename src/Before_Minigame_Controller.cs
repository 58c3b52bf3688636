/*
 * Tracks which players have pressed button 0 on their joystick before a minigame. Start finds the
 * Before_Minigame screen, notes which of joysticks 1–4 belong to players in GameManager.player,
 * and disables every ping emitter. Update then polls only those joysticks. A first press marks the
 * player's slot in the screen's playerReadyArray, shows that slot's check mark, enables the next
 * ping emitter and adds one to doYouWantToStartCounter. Before_Minigame compares that counter with
 * the player count to start its countdown.
 */
using UnityEngine;
using FMODUnity;

public class Before_Minigame_Controller : MonoBehaviour {

    private Before_Minigame readyScreen;
    private bool one;
    private bool two;
    private bool three;
    private bool four;

    private bool onePressed;
    private bool twoPressed;
    private bool threePressed;
    private bool fourPressed;


    public GameObject[] checkButtons;

    // Link for Button Layout
    //https://answers.unity.com/questions/918435/read-xbox-controller-button-value-in-unity-editor.html

    private int checkIndex;
    /// <summary>
    /// Read and reset by Before_Minigame. It rises by one per joystick, on that joystick's first
    /// press only.
    /// </summary>
    public int doYouWantToStartCounter = 0;
    private int howManyPlayers;

    private int howManyBings;
    private int whichBingToPlay;
    public StudioEventEmitter[] bingSounds;

    // Use this for initialization
    void Start () {
        howManyBings = GameManager.player.Count;
        // Pings start at index 4 minus the player count, so the last player to get ready enables
        // bingSounds[3]. Example: with 3 players the pings use indices 1, 2 and 3.
        whichBingToPlay = 4 - howManyBings;
        readyScreen = FindObjectOfType<Before_Minigame>();

        for (int i = 0; i < GameManager.player.Count; i++) {
            if(GameManager.player[i].joystickNumber == 1) {
                one = true;
            }
            if(GameManager.player[i].joystickNumber == 2) {
                two = true;
            }
            if(GameManager.player[i].joystickNumber == 3) {
                three = true;
            }
            if(GameManager.player[i].joystickNumber == 4) {
                four = true;
            }
        }


        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++) {
            if(CharacterSelection.selectedCharacters[i] != 10) {
                howManyPlayers += 1;
            }
        }

        // All emitters start disabled; playPing enables them one at a time.
        for (int i = 0; i < bingSounds.Length; i++) {
            bingSounds[i].enabled = false;
        }

    }
	
	// Update is called once per frame
	void Update () {
        if (one) {
            checkInputJoystick_1();
        }

        if (two) {
            checkInputJoystick_2();
        }

        if (three) {
            checkInputJoystick_3();
        }

        if (four) {
            checkInputJoystick_4();
        }
    }

    /// <summary>
    /// Enables the emitter at whichBingToPlay, then moves on to the next index.
    /// </summary>
    void playPing() {
        bingSounds[whichBingToPlay].enabled = true;
        whichBingToPlay += 1;
    }

    void checkInputJoystick_1() {
        if (Input.GetKeyDown(KeyCode.Joystick1Button0)) {
            readyScreen.playerReadyArray[0] = true;
            checkButtons[0].SetActive(true);
            // Repeat presses keep the ready flag and check mark set but do not ping or count
            // again.
            if(onePressed == false) {
                playPing();
                doYouWantToStartCounter += 1;

                onePressed = true;
            }
        }
    }

    void checkInputJoystick_2() {
        if (Input.GetKeyDown(KeyCode.Joystick2Button0)) {
            readyScreen.playerReadyArray[1] = true;
            checkButtons[1].SetActive(true);
            if (twoPressed == false) {
                playPing();
                doYouWantToStartCounter += 1;

                twoPressed = true;
            }
        }
    }
    void checkInputJoystick_3() {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0)) {
            readyScreen.playerReadyArray[2] = true;
            checkButtons[2].SetActive(true);
            if (threePressed == false) {
                playPing();
                doYouWantToStartCounter += 1;

                threePressed = true;
            }
        }
    }
    void checkInputJoystick_4() {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0)) {
            readyScreen.playerReadyArray[3] = true;
            checkButtons[3].SetActive(true);
            if (fourPressed == false) {
                playPing();
                doYouWantToStartCounter += 1;

                fourPressed = true;
            }
        }
    }
}
