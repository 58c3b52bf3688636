/*
 * Runs the screen shown before each minigame. Each frame it shows the description text, the title
 * image and a looping four-frame how-to animation for the game that GameManager has selected. It
 * then waits for Before_Minigame_Controller to count every player as ready. The controller writes
 * into playerReadyArray and raises doYouWantToStartCounter; once that counter equals
 * GameManager.player.Count, a two-second countdown runs. The fade panel is triggered half a second
 * into the countdown, and the next level loads when it ends. The FMOD global parameter trigger on
 * the GameBoardParameter object stays disabled from Start until all players are ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Before_Minigame : MonoBehaviour {

    /// <summary>
    /// One flag per joystick slot 0–3, set by Before_Minigame_Controller when that joystick presses
    /// button 0. Start sizes it to four, which replaces any value set in the Inspector.
    /// </summary>
    public bool[] playerReadyArray;
    public float delayBetweenScenes = 1.2f;
    /// <summary>
    /// The three text arrays are indexed by GameManager.whichStoryGame, by
    /// GameManager.whichRandomGame, and by 0 for the quiz. Start gives them sizes 7, 3 and 1, so
    /// those indices must stay within 0–6, 0–2 and 0.
    /// </summary>
    private string[] storyGameDescription;
    private string[] randomGameDescription;
    private string[] amQuizDescription;
    /// <summary>
    /// Title images use the same indices as the descriptions; findRightImage only ever switches
    /// them on.
    /// </summary>
    public GameObject[] storyGameImage;
    public GameObject[] randomGameImage;
    public GameObject[] amQuizImage;
    /// <summary>
    /// How-to frames come in blocks of four per game: game n uses indices 4n to 4n+3. The story
    /// array therefore needs at least 28 entries, the random array 12 and the quiz array 4.
    /// </summary>
    public GameObject[] storyGameImageHowTo;
    public GameObject[] randomGameImageHowTo;
    public GameObject[] amQuizImageHowTo;

    /// <summary>
    /// Hint objects are switched on by findRightHowTo to match the chosen game; nothing in this
    /// class switches them off again.
    /// </summary>
    public GameObject schubstmit;
    public GameObject springtmit;
    public GameObject steuertmit;
    public GameObject loggteinmit;
    public GameObject schreibtschnell;
    public GameObject bautschnell;
    public GameObject bewegteuchmitte;


    /// <summary>
    /// Its isReady bool is set once the countdown has 1.5 seconds or less left.
    /// </summary>
    public Animator FadePanelAnim;

    /// <summary>
    /// Seconds between all players being ready and the next level loading.
    /// </summary>
    private float countdownTime = 2f;
    /// <summary>
    /// Clock for the how-to cycle. It grows every frame in findRightHowTo and goes back to 0 once
    /// it passes 2 seconds.
    /// </summary>
    private float timer;

    /// <summary>
    /// Becomes true when every player is ready; nothing in this class sets it back to false.
    /// </summary>
    public bool countdownToStart;
    /// <summary>
    /// Seconds since countdownToStart was set; it only grows while that flag is true.
    /// </summary>
    private float countdownCount;

    public Text countdown;
    public Text description;
    public Image howToPlay;
    public Image historyPic;

    /// <summary>
    /// Supplies doYouWantToStartCounter. Start looks it up by type, so the first controller found
    /// in the scene is used.
    /// </summary>
    private Before_Minigame_Controller befcontroller;




    // Use this for initialization
    void Start () {

        // Disabled here and re-enabled in Update once all players are ready. An object with
        // exactly this name must exist, or Find returns null and this line throws.
        GameObject.Find("GameBoardParameter").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;

        storyGameDescription = new string[7];
        randomGameDescription = new string[3];
        amQuizDescription = new string[1];
        befcontroller = FindObjectOfType<Before_Minigame_Controller>();

        playerReadyArray = new bool[4];

        // Description StoryGames
        storyGameDescription[0] = "1979 wird der Studiengang Audiovisuelle Medien von Berger und Lorenz gegründet. " +
            "Aber die Plätze sind begrenzt! " +
            "Bewerbt euch so schnell wie möglich. " +
            "Je schneller ihr schreibt, desto mehr Punkte gibt es.";
        storyGameDescription[1] = "1981 entsteht im Studiengang Audiovisuelle Medien die erste Film-Studioproduktion. " +
            "Bleibt so lange es geht im Kameraausschnitt und versucht, eure Kontrahenten aus dem Bild zu schubsen. " +
            "Je länger ihr drin bleibt, desto mehr Punkte gibt es.";
        storyGameDescription[2] = "1983 findet an der ValviVo die erste MediaNight statt. " +
            "Bahnt euch so schnell es geht den Weg durch das Gewirr zum blinkenden AM-Stand. " +
            "Je früher ihr ankommt, desto mehr Punkte gibt es. Aber Vorsicht vor herabfallenden Gegenständen!";
        storyGameDescription[3] = "1998 wird die ValviVo bedeutend vergrößert. " +
            "Baut euren Teil des Anbaus so schnell es geht auf. Je schneller ihr fertig gebaut habt, desto mehr Punkte gibt es.";
        storyGameDescription[4] = "2004 feiert der Studiengang Audiovisuelle Medien sein 25-Jähriges Bestehen. " +
            "Kommt noch einmal so schnell es geht an den blinkenden AM-Stand, dieses mal ist aber eure Steuerung verdreht.";
        storyGameDescription[5] = "2005 entsteht im Studiengang Audiovisuelle Medien die erste Visual-Effects-Studioproduktion. " +
            "Springt vor dem Green-Screen über alle Hindernisse. Je länger ihr es aushaltet, desto mehr Punkte gibt es.";
        storyGameDescription[6] = "2019 feiert der Studiengang AM sein 40-jähriges Jubiläum. " +
            "Bleibt auf der Aftershow-Party bei Ablauf des Countdowns immer im weißen Scheinwerfer, sonst seid ihr raus! " +
            "Achtung: Schubsen ist ausdrücklich erlaubt. ";

        amQuizDescription[0] = "Im AM-Quiz bekommt Ihr Fragen zum Studiengang Audiovisuelle Medien und der ValviVo gestellt. " +
            "Loggt die Antwort vor Ablauf des Countdowns ein. " +
            "Ihr kommt auf dem Spielfeld so weit, wie ihr Punkte im Quiz erzielt.";


        // Description RandomGames
        randomGameDescription[0] = "Um zur ValviVo zu kommen, müsst ihr die S-Bahn erwischen. " +
            "Springt in die offenen Türen der vorbeifahrenden S-Bahn. " +
            "Je früher ihr einen Zug erwischt, desto mehr Punkte gibt es.";
        randomGameDescription[1] = "Schubst eure Kontrahenten vom ValviVo-Würfel. " +
            "Je länger ihr überlebt, desto mehr Punkte gibt es.";
        randomGameDescription[2] = "Versucht vor dem Blue-Screen über alle Hindernisse zu springen. " +
            "Je länger ihr davor bleibt, desto mehr Punkte gibt es.";
    }

	// Update is called once per frame
	void Update () {
        // The three display calls run every frame, so the screen follows GameManager's current
        // selection for as long as it is up.
        findRightText();
        findRightImage();
        findRightHowTo();

        // Checked every frame. With zero players the counter already equals 0, so the countdown
        // starts at once. After it starts, the trigger is enabled again on every frame with the
        // same result.
        if(befcontroller.doYouWantToStartCounter == GameManager.player.Count) {
            countdownToStart = true;
            GameObject.Find("GameBoardParameter").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        }

        if(countdownToStart) {
            // Frame time adds up here. With countdownTime at 2, the fade starts 0.5 seconds after
            // everyone is ready and the level loads after 2 seconds.
            countdownCount += Time.deltaTime;
        }

        // Remaining time is countdownTime minus countdownCount. Example: 0.6 s after all players
        // are ready, 2 - 0.6 = 1.4, which is at most 1.5, so the fade bool is set. At 2.0 s the
        // remainder reaches 0 and this branch runs. The counter is cleared before loading, so the
        // all-ready check above stops matching.
        if(countdownTime - countdownCount <= 0) {
            befcontroller.doYouWantToStartCounter = 0;
            GameManager.loadTheNextLevel();
        }
        else if(countdownTime - countdownCount <= 1.5f) {
            FadePanelAnim.SetBool("isReady", true);
        }

    }

    /// <summary>
    /// Picks the description by game mode: 1 for story, 2 for random, 3 for quiz. Any other mode
    /// leaves the text unchanged. An index beyond the array sizes set in Start throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void findRightText() {
        if (GameManager.whichGameMode == 1) {
            description.text = storyGameDescription[GameManager.whichStoryGame];
        }
        if (GameManager.whichGameMode == 2) {
            description.text = randomGameDescription[GameManager.whichRandomGame];
        }
        if (GameManager.whichGameMode == 3) {
            description.text = amQuizDescription[0];
        }
    }

    /// <summary>
    /// Cycles four how-to frames, half a second each, using timer. Below 0.5 frame 0 is switched
    /// on. Below 1.0 frame 0 goes off and frame 1 on. Below 1.5 frame 1 goes off and frame 2 on.
    /// Below 2.0 frame 2 goes off and frame 3 on. Above 2.0 frame 3 goes off and timer restarts.
    /// Each game also switches on its hint objects on every frame.
    /// </summary>
    public void findRightHowTo() {

        // Counts up whatever the game mode is, so every game's cycle runs on this one shared
        // clock.
        timer += Time.deltaTime;

        //Story Game
        #region Story Game
        if (GameManager.whichGameMode == 1) {
            // Story game 0 uses frames 0–3 and the schreibtschnell hint. Example: at timer 1.2
            // only the third test matches, so frame 1 goes off and frame 2 comes on.
            if (GameManager.whichStoryGame == 0) {
                schreibtschnell.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[0].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[0].SetActive(false);
                    storyGameImageHowTo[1].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[1].SetActive(false);
                    storyGameImageHowTo[2].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[2].SetActive(false);
                    storyGameImageHowTo[3].SetActive(true);
                }
                // Past 2 seconds the last frame is hidden and timer returns to 0. The next frame's
                // delta time then falls in the first range, and frame 0 shows again.
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[3].SetActive(false);
                }
            }
            // Story game 1 uses frames 4–7, with the steuertmit and schubstmit hints.
            if (GameManager.whichStoryGame == 1) {
                steuertmit.SetActive(true);
                schubstmit.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[4].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[4].SetActive(false);
                    storyGameImageHowTo[5].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[5].SetActive(false);
                    storyGameImageHowTo[6].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[6].SetActive(false);
                    storyGameImageHowTo[7].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[7].SetActive(false);
                }
            }
            // Story game 2 uses frames 8–11 and the bewegteuchmitte hint.
            if (GameManager.whichStoryGame == 2) {
                bewegteuchmitte.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[8].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[8].SetActive(false);
                    storyGameImageHowTo[9].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[9].SetActive(false);
                    storyGameImageHowTo[10].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[10].SetActive(false);
                    storyGameImageHowTo[11].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[11].SetActive(false);
                }
            }
            // Story game 3 uses frames 12–15. Example: at timer 1.2, frame 13 goes off and frame
            // 14 comes on.
            if (GameManager.whichStoryGame == 3) {
                bautschnell.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[12].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[12].SetActive(false);
                    storyGameImageHowTo[13].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[13].SetActive(false);
                    storyGameImageHowTo[14].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[14].SetActive(false);
                    storyGameImageHowTo[15].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[15].SetActive(false);
                }
            }
            // Story game 4 uses frames 16–19, with the same hint as story game 2.
            if (GameManager.whichStoryGame == 4) {
                bewegteuchmitte.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[16].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[16].SetActive(false);
                    storyGameImageHowTo[17].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[17].SetActive(false);
                    storyGameImageHowTo[18].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[18].SetActive(false);
                    storyGameImageHowTo[19].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[19].SetActive(false);
                }
            }
            // Story game 5 uses frames 20–23, with the steuertmit and springtmit hints.
            if (GameManager.whichStoryGame == 5) {
                steuertmit.SetActive(true);
                springtmit.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[20].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[20].SetActive(false);
                    storyGameImageHowTo[21].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[21].SetActive(false);
                    storyGameImageHowTo[22].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[22].SetActive(false);
                    storyGameImageHowTo[23].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[23].SetActive(false);
                }
            }
            // Story game 6 uses frames 24–27, the last block, so storyGameImageHowTo must reach
            // index 27.
            if (GameManager.whichStoryGame == 6) {
                steuertmit.SetActive(true);
                schubstmit.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    storyGameImageHowTo[24].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    storyGameImageHowTo[24].SetActive(false);
                    storyGameImageHowTo[25].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    storyGameImageHowTo[25].SetActive(false);
                    storyGameImageHowTo[26].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    storyGameImageHowTo[26].SetActive(false);
                    storyGameImageHowTo[27].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    storyGameImageHowTo[27].SetActive(false);
                }
            }
        }
        #endregion

        //Random Game
        #region Random Game
        if (GameManager.whichGameMode == 2) {
            // Random games use their own array with the same 4n layout; game 0 uses frames 0–3.
            if (GameManager.whichRandomGame == 0) {
                steuertmit.SetActive(true);
                springtmit.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    randomGameImageHowTo[0].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    randomGameImageHowTo[0].SetActive(false);
                    randomGameImageHowTo[1].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    randomGameImageHowTo[1].SetActive(false);
                    randomGameImageHowTo[2].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    randomGameImageHowTo[2].SetActive(false);
                    randomGameImageHowTo[3].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    randomGameImageHowTo[3].SetActive(false);
                }
            }
            // Random game 1 uses frames 4–7, with the steuertmit and schubstmit hints.
            if (GameManager.whichRandomGame == 1) {
                steuertmit.SetActive(true);
                schubstmit.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    randomGameImageHowTo[4].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    randomGameImageHowTo[4].SetActive(false);
                    randomGameImageHowTo[5].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    randomGameImageHowTo[5].SetActive(false);
                    randomGameImageHowTo[6].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    randomGameImageHowTo[6].SetActive(false);
                    randomGameImageHowTo[7].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    randomGameImageHowTo[7].SetActive(false);
                }
            }
            // Random game 2 uses frames 8–11, the last block of randomGameImageHowTo.
            if (GameManager.whichRandomGame == 2) {
                steuertmit.SetActive(true);
                springtmit.SetActive(true);
                if (timer < 0.5f && timer >= 0) {
                    randomGameImageHowTo[8].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    randomGameImageHowTo[8].SetActive(false);
                    randomGameImageHowTo[9].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    randomGameImageHowTo[9].SetActive(false);
                    randomGameImageHowTo[10].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    randomGameImageHowTo[10].SetActive(false);
                    randomGameImageHowTo[11].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    randomGameImageHowTo[11].SetActive(false);
                }
            }
        }
        #endregion

        //AM Quiz
        #region AM Quiz
        if (GameManager.whichGameMode == 3) {
        // The quiz has a single block, frames 0–3, and one hint object.
        loggteinmit.SetActive(true);
        if (timer < 0.5f && timer >= 0) {
                    amQuizImageHowTo[0].SetActive(true);
                }
                if (timer < 1.0f && timer > 0.5) {
                    amQuizImageHowTo[0].SetActive(false);
                    amQuizImageHowTo[1].SetActive(true);
                }
                if (timer < 1.5f && timer > 1.0f) {
                    amQuizImageHowTo[1].SetActive(false);
                    amQuizImageHowTo[2].SetActive(true);
                }
                if (timer < 2.0f && timer > 1.5) {
                    amQuizImageHowTo[2].SetActive(false);
                    amQuizImageHowTo[3].SetActive(true);
                }
                if (timer > 2.0f) {
                    timer = 0;
                    amQuizImageHowTo[3].SetActive(false);
                }
            }
        #endregion

    }

    /// <summary>
    /// Switches on the title image for the selected game every frame. Images from an earlier
    /// selection stay on, because this method never switches any off.
    /// </summary>
    public void findRightImage() {
        // quick & dirty implementation

        // Story Game
        if(GameManager.whichGameMode == 1) {
            storyGameImage[GameManager.whichStoryGame].SetActive(true);
        }

        // Random Game
        if(GameManager.whichGameMode == 2) {
            randomGameImage[GameManager.whichRandomGame].SetActive(true);
        }

        // AM Quiz
        if(GameManager.whichGameMode == 3) {
            amQuizImage[0].SetActive(true);
        }
    }


}
