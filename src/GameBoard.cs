/*
 * Runs the board scene between minigames: it reads the board tiles into a shared list indexed by
 * score, shows how many of 40 years the leading player has left, counts down, labels the coming
 * game and finally hands control to GameManager to open the next scene. The leader is the highest
 * score in GameManager.player. That score is compared with GameManager.prevFirstScore, the tile
 * that last triggered a game, so story or quiz tiles passed over since then can still trigger.
 * Update drives everything from countdownTime: the label from 2 seconds, the fade from 1.3 and the
 * one-time scene choice at 0. Keyboard cheats rewrite scores and story progress.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameBoard : MonoBehaviour {
    
    /// <summary>
    /// Static, so it outlives the scene; the element at index n is the tile where a player with
    /// score n stands, in the child order of the tagged tile parent.
    /// </summary>
    public static List<Transform> points = new List<Transform>();
    public Transform tiles;
    public float countdownTime;
    /// <summary>
    /// Set by checkFirstPlayer so the zero-countdown branch in Update picks the next scene only
    /// once.
    /// </summary>
    bool loadNextLevel;
    
    public Animator FadePanelAnim;
    public Text howManyYearsLeftText;
    public GameObject confetti1;
    public GameObject confetti2;
    public GameObject confetti3;
    public GameObject confetti4;
    public Text jahreszahl;
    /// <summary>
    /// Seconds since Start; once it reaches 3, the ThemeLouder trigger is switched off every frame.
    /// </summary>
    private float setThemeWrongAgain;
    private float resetTimer;
    private bool didReset;
    private float konfettiTimer;
    private bool foundSomethingElse = false;
    private bool foundStoryGame = false;
    private bool foundQuizgame = false;

    private void Awake() {
        //tile für tile der punkte auf dem spielbrett bestimmen
        points.Clear();
        tiles = GameObject.FindGameObjectWithTag("ObjectOfInterest").transform;
        foreach (Transform trans in tiles) {
            points.Add(trans);
        }
    }

    private void Start() {

        Debug.Log("StartedFirstTime: " + GameManager.startedFirstTime);

        resetTimer = 0;
        setThemeWrongAgain = 0;
        

        // Each board visit begins with every player's temporaryScore at zero.
        foreach (Player player in GameManager.player) {
            player.temporaryScore = 0;
        }
            
        // Static flag, so the board theme emitter is enabled only on the first board visit of the
        // session.
        if (!GameManager.startedGameboard) {
            GameManager.startedGameboard = true;
            GameObject.Find("GameBoardTheme").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }


        
    }

    private void Update() {

        konfettiTimer += Time.deltaTime;
        resetTimer += Time.deltaTime;

        // resetTimer starts at zero and only grows, so this runs on the first Update; didReset
        // keeps it from repeating.
        if (resetTimer >= -1 && !didReset) {

            if (!GameManager.startedFirstTime) {
                GameObject.Find("GameBoardThemeResetZero").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
            }
                
            didReset = true;
        }

        setThemeWrongAgain += Time.deltaTime;

        if (setThemeWrongAgain >= 3f)
        {
            GameObject.Find("ThemeLouder").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
        }

        // Runs every frame while playedLastGame holds.
        if (GameManager.playedLastGame) {
            Debug.Log("setze Konfettis auf acitve");
            confetti1.SetActive(true);
            confetti2.SetActive(true);
            confetti3.SetActive(true);
            confetti4.SetActive(true);
            GameObject.Find("Applause").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        } 
        // The Konfetti sound follows once konfettiTimer passes 2.7 seconds after the board
        // started.
        if (GameManager.playedLastGame && konfettiTimer >= 2.7f) {
            GameObject.Find("Konfetti").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }

        //Anzeigetext für wie viele jahre noch
        int firstScore = GameManager.player[0].score;
        // The leader is the maximum score; player[0] is read first, so the list must not be empty.
        for (int k = 1; k < GameManager.player.Count; k++) {
            if (firstScore < GameManager.player[k].score) {
                firstScore = GameManager.player[k].score;
            }
        }

        // Example: a leader on 37 shows "Noch 3 Jahre", on 39 "Noch 1 Jahr", and on 40 or beyond
        // "Fast Fertig!".
        if (40 - firstScore > 1) {
            Debug.Log("Text mit Jahre");
            howManyYearsLeftText.text = "Noch " + (40 - firstScore) + " Jahre";
        } else if (40 - firstScore == 1) {
            Debug.Log("Text mit Jahr");
            howManyYearsLeftText.text = "Noch " + (40 - firstScore) + " Jahr";
        } else {
            howManyYearsLeftText.text = "Fast Fertig!";
        }

        countdownTime -= Time.deltaTime;

        // From 2 seconds left, the label for the coming game is rebuilt every frame.
        if (countdownTime <= 2) {
            checkwhichgame();
            
        }
        // Placed after checkwhichgame so that, once the last game has been played, "Endstand!"
        // replaces whatever label it wrote.
        if(GameManager.playedLastGame && countdownTime <= 5) {
            jahreszahl.text = "Endstand!";
        }
        


        // loadNextLevel is set inside checkFirstPlayer, so the choice and the scene load it
        // triggers happen on one frame only.
        if (countdownTime <= 0 && !loadNextLevel) {
            checkFirstPlayer();

            FadePanelAnim.SetBool("isReady", true);
        }


        // S cheat: scores become 7, 6, 5 and so on in player order, story progress jumps to the
        // last entry, and the S-Bahn scene loads at once without the board's choice.
        if (Input.GetKeyDown(KeyCode.S)) {
            Debug.Log("Cheat: S-Bahn");
            int f = 0;
            foreach (Player player in GameManager.player) {
                player.score = 7 - f;
                f++;
            }

            GameManager.prevFirstScore = 38;
            GameManager.firstStoryGame = GameManager.storyGames.Length - 1;
            GameManager.trainLevelPlayed = true;
            GameManager.LoadRandomMinigame("S-Bahn");
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            Debug.Log("Cheat: Vfx-Level");
            int h = 0;
            foreach (Player player in GameManager.player) {
                // V cheat: the first player lands 17 tiles before the end and each next one a tile
                // lower; with 42 tiles that gives 25, 24, 23.
                player.score = points.Count - 17 - h;
                h++;
            }

            GameManager.prevFirstScore = 23;
            GameManager.firstStoryGame = GameManager.storyGames.Length - 4;
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            Debug.Log("Cheat: Erste Medianight");
            int h = 0;
            foreach (Player player in GameManager.player) {
                // Q cheat: the first player is placed 38 tiles before the end, each next one a
                // tile lower.
                player.score = points.Count - 38 - h;
                h++;
            }

            GameManager.prevFirstScore = 38;
            GameManager.firstStoryGame = GameManager.storyGames.Length - 6;
        }
        if (Input.GetKeyDown(KeyCode.K)) {
            Debug.Log("Cheat: Bis Anbau 1998");
            // K cheat: scores start 22 tiles from the end and drop by one per player; the log
            // shows the tile each player lands on.
            int i = 22;
            Debug.Log("Ponits.count: " + points.Count);
            foreach (Player player in GameManager.player) {
                player.score = points.Count - i;
                Debug.Log(points[player.score]);
                i++;
            }

            GameManager.prevFirstScore = 22;

            GameManager.firstStoryGame = GameManager.storyGames.Length - 5;
        }
        if(Input.GetKeyDown(KeyCode.P)) {
            Debug.Log("Cheat: Bis 2017");
            // P cheat: same pattern, starting 3 tiles from the end.
            int j = 3;
            Debug.Log("Ponits.count: " + points.Count);
            foreach (Player player in GameManager.player) {
                player.score = points.Count - j;
                Debug.Log(points[player.score]);
                j++;
            }

            GameManager.prevFirstScore = 38;

            GameManager.firstStoryGame = GameManager.storyGames.Length - 2;

        }
        if(Input.GetKeyDown(KeyCode.E)) {
            Debug.Log("Cheat: Ende");
            int k = 0;
            foreach (Player player in GameManager.player) {
                // E cheat: the first player is placed 2 tiles from the end, each next one a tile
                // lower.
                player.score = points.Count - 2 - k;
                Debug.Log("Score von " + player + ": " + player.score);
                k++;
            }
            GameManager.prevFirstScore = 38;
            GameManager.firstStoryGame = GameManager.storyGames.Length - 2;
            Debug.Log("Firststorygame: " + GameManager.firstStoryGame);
        }

        // Starts the fade 1.3 seconds before the countdown runs out, ahead of the scene choice at
        // zero.
        if (countdownTime <= 1.3f) {
            FadePanelAnim.SetBool("isReady", true);
        }
        
    }

    /// <summary>
    /// Picks the next scene from the leader's tile. It needs at least one player and, unless the
    /// final ceremony loads, a leading score below points.Count.
    /// </summary>
    public void checkFirstPlayer()
    {

        // Reset on each call; setting loadNextLevel also stops Update from calling again.
        foundSomethingElse = false;
        foundStoryGame = false;
        foundQuizgame = false;
        loadNextLevel = true;

        int firstScore = GameManager.player[0].score;
        for (int i = 0; i < GameManager.player.Count; i++) {
            Debug.Log("Score von Player: " + GameManager.player[i].score);
        }
        for (int i = 1; i < GameManager.player.Count; i++) {
            if (firstScore < GameManager.player[i].score) {
                Debug.Log(i);
                Debug.Log("Firstscore: " + firstScore);
                firstScore = GameManager.player[i].score;
                Debug.Log("Dahinter maaaaaaafadeatzsatzes");
            }
        }


        Debug.Log("gameboard playedlastgame: " + GameManager.playedLastGame);
        Debug.Log(firstScore);
        //Spiel ist zu Ende :-O
        if (GameManager.playedLastGame && firstScore >= 41) {
            GameObject.Find("ThemeQuiet").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
            Debug.Log("Lade FinalEndScore");
            SceneManager.LoadScene("FinalEndScore");
            return;
        }
        else if (GameManager.prevFirstScore == 0 && firstScore == 0) {
            GameManager.startedFirstTime = false;
            GameManager.storyGame();
            return;
            
        } 
        bool foundSth = false;
        // Scans tiles strictly between the last triggering tile and the leader, up to index 40;
        // only the first StoryGame or QuizGame tile passed counts, and prevFirstScore moves there.
        // Example: prevFirstScore 5, leader on 12, a StoryGame tile at 8 and a QuizGame tile at
        // 10: prevFirstScore becomes 8, a story game loads, and tile 10 is still ahead for the
        // next board visit.
        for(int i = GameManager.prevFirstScore+1; i < firstScore; i++) {
            if (!foundSth && i <= 40) {
                if (points[i].tag == "StoryGame") {
                    GameManager.prevFirstScore = i;
                    Debug.Log("Found StoryGame");
                    foundSomethingElse = true;
                    foundStoryGame = true;
                    foundSth = true;
                }
                if (points[i].tag == "QuizGame") {
                    Debug.Log("Found QuizGame");
                    GameManager.prevFirstScore = i;
                    foundSomethingElse = true;
                    foundQuizgame = true;
                    foundSth = true;
                }
            }
        }


        // With nothing passed over, the leader's own tile decides; a tile with none of the three
        // tags loads nothing here.
        if (!foundSomethingElse) {
            if (points[firstScore].tag == "StoryGame") {
                Debug.Log("Lade Storygame");
                GameManager.prevFirstScore = firstScore;
                GameManager.storyGame();
            } else if (points[firstScore].tag == "QuizGame") {
                GameManager.prevFirstScore = firstScore; 
                GameManager.quizGame();
            } else if (points[firstScore].tag == "RandomMiniGame") {
                GameManager.prevFirstScore = firstScore;
                GameManager.randomMinigame();
            }
                
        }
        // A passed-over tile takes priority over the leader's own tile.
        if (foundSomethingElse) {
            
            if (foundStoryGame) {
                Debug.Log("StoryGame: Wir sind im Gameboard quasi");
                GameManager.storyGame();
                Debug.Log("StoryGame: Wir sind im Gameboard quasi aber halt unter dem storygame laden");
            }

            if (foundQuizgame)
            {
                GameManager.quizGame();
            }


            if (!foundStoryGame && !foundQuizgame)
            {
                GameManager.randomMinigame();
            }
        }
    }

    /// <summary>
    /// Builds the jahreszahl label for the game checkFirstPlayer is about to choose, using the same
    /// leader and scan but including the leader's own tile (i &lt;= firstScore), because that tile
    /// decides when nothing is passed over.
    /// </summary>
    private void checkwhichgame()
    {

        bool foundSomethingElseForText = false;
        bool foundStorygameforText = false;
        bool foundQuizgameforText = false;
        int whichStorygame = 0;

        int firstScore = GameManager.player[0].score;
        for (int i = 1; i < GameManager.player.Count; i++) {
            if (firstScore < GameManager.player[i].score) {
                Debug.Log("Sind beim durchegehen aller scores");
                firstScore = GameManager.player[i].score;
            }
        }
        bool foundSth = false;
        for (int i = GameManager.prevFirstScore + 1; i <= firstScore; i++) {
            if (!foundSth && i <= 40) {
                if (points[i].tag == "StoryGame") {
                    Debug.Log("Storygame jetzt true");

                    whichStorygame = i;
                    foundStorygameforText = true;
                    foundSth = true;
                }
                if (points[i].tag == "QuizGame") {
                    Debug.Log("Quizgame jetzt true");
                    foundQuizgameforText = true;
                    foundSth = true;
                }
            }
        }



        Debug.Log("Foundstorygmaefortext: " + foundStorygameforText);
        Debug.Log("Foundquizgamefortext: " + foundQuizgameforText);

        if (foundStorygameforText) {
            // A story tile reached with a leader score of 40 or more, before the last game, is
            // announced as the final round instead of by year.
            if (!GameManager.playedLastGame && firstScore >= 40) {
                jahreszahl.text = "2019" + " - Letzte Runde!";
            } else {
            // Story tiles are labelled with 1979 plus their index; for example, tile 4 shows "1983
            // - Storytime!".
            jahreszahl.text = (1979 + whichStorygame) + " - Storytime!";
            }

        } else if (foundQuizgameforText) {
            jahreszahl.text = "Let's quiz!";



        } else {
            Debug.Log("firstcore von dem huan: " + firstScore);
            // Score 0 matches the first-round branch of checkFirstPlayer, which starts a story
            // game when prevFirstScore is also 0.
            if (firstScore == 0) {
                jahreszahl.text = "1979" + " - Storytime!";
            } else if (GameManager.playedLastGame) {
                jahreszahl.text = "Endstand!";
            } else {
                jahreszahl.text = "Zufallsspiel!";
            }
        }




    }
}
