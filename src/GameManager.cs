/*
 * Holds session state that survives scene changes in static fields: the player list, the tile that
 * last triggered a game, story progress and the kind of game that comes next. Choosing a game
 * takes two steps: storyGame, quizGame or randomMinigame record the kind and mode and open the
 * Before_Minigame scene, and loadTheNextLevel later dispatches on whichKindOfGame to the matching
 * Load method, which opens the actual scene. Story scenes advance one entry of storyGames per
 * load, starting with firstStoryGame at -1. Player lookups go through
 * CharacterSelection.myCharactersTags via each player's tagIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{


    public static List<Player> player = new List<Player>();
    private static int _buildIndex;
    /// <summary>
    /// Index of the last story scene loaded; -1 means none yet, so the first LoadStoryGame opens
    /// storyGames[0].
    /// </summary>
    public static int firstStoryGame = -1;
    /// <summary>
    /// Board tile that last triggered a game; GameBoard scans only the tiles after it.
    /// </summary>
    public static int prevFirstScore = 0;
    public static string[] endTexte = { "Super!", "Juhuuu!", "Toll!", "Wow!", "Klasse!", "Donnerwetter!", "Mein lieber Mann!", "Großartig!", "Wahnsinn!",
    "Tadellos!", "Das ist es!", "Oberaffengeil!", "Gigantisch!", "Ja Wahnsinn!", "Was ein Ding!", "Einwandfrei!","Umwerfend!","AM! AM! AM!", "ValviVo - AM!","Erstklassig!","Weltklasse!","Tor! Toor! Toooor!","Jackpot!", "Überragend!", "*Ding Ding Ding*","Das Spiel ist auuuuus!","Aus und vorbei!", "Wie hast du das gemacht?!","Gewonnen!", "Suuuuuuper!", "Spitze!"};
    public static string[] storyGames = {"1979_Bewerbung", "1981_ErsteFilmstupro", "1983_ErsteMedianight", "1998_AnbauValvivo", "2004_25_JahreAM", "2005_ErsteVFXStupro", "2019_40 Jahre AM"};

    public static string[] miniGames = {"S-Bahn", "Wuerfel", "VFX_Random"};
    public static string[] quizGames = {"AMQuiz"};

    public static float pastGameDelay = 2f;

    /// <summary>
    /// Copied into the static _buildIndex on Start for loadLevelByIndex; a value of -1 disables
    /// that load.
    /// </summary>
    public int buildIndex = 1;
    public static bool startedGameboard;
    public static bool startedFirstTime;

    //0: Randommini, 1: Story, 2: Quizgame
    public static int whichKindOfGame = 0;
    //0: Randomgame , 1: Storygame, 2: Randomgame but before (0: alle miniGames anzeigen), 3: Quizgame
    public static int whichGameMode = 0;
    /// <summary>
    /// Preview of the story index LoadStoryGame will use, set to firstStoryGame + 1 before that
    /// method increments.
    /// </summary>
    public static int whichStoryGame = 0;
    public static int whichRandomGame = 0;


    public static bool trainLevelPlayed = false;
    public static bool playedLastGame = false;

    private void Start() {
        _buildIndex = buildIndex;
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.P)) {
            for(int i = 0; i < player.Count; i++) {
                Debug.Log("[ Spieler " + i + " : Score: " + player[i].score + " ]");
            }
        }
    }

    public static void loadTheNextLevel() {
        if(whichKindOfGame == 0) {
            LoadRandomMinigame();
        }
        if(whichKindOfGame == 1) {
            LoadStoryGame();
        }
        if (whichKindOfGame == 2)
        {
            LoadQuizGame();
        }
    }
    
    public static void nextLevel() {
        // Relies on build order: it loads the scene right after the active one.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public static void pastMinigame() {
        SceneManager.LoadScene("PastMinigameRanking", LoadSceneMode.Single);
    }

    public static void beforeMinigame() {
        Debug.Log("Laden des beforeMinigames");
        SceneManager.LoadScene("Before_Minigame", LoadSceneMode.Single);
    }

    public static float maxVelocity = 3f;
    public static bool[] lightsAreActive = new bool[10];


    public static void mainMenu() {
        SceneManager.LoadScene("Main_Menu", LoadSceneMode.Single);
    }

    /// <summary>
    /// The index moves before loading, so starting from 0 the order is Wuerfel, VFX_Random, S-Bahn,
    /// Wuerfel.
    /// </summary>
    public static void randomMinigame() {
        if (whichRandomGame < miniGames.Length - 1) {
            whichRandomGame += 1;
        } else {
            whichRandomGame = 0;
        }
        // Kind 0 makes loadTheNextLevel call LoadRandomMinigame with the index chosen above.
        whichKindOfGame = 0;
        whichGameMode = 2;
        GameManager.beforeMinigame();
        
    }


    private static int lastRandomGame = 0;

    public static int tempRandom = 0;
    public static void LoadRandomMinigame()
    {

        // Index 0 is S-Bahn, so picking it marks the train level as played.
        if(whichRandomGame == 0) {
            Debug.Log("Jetzt wird es auf true gesetzt");
            trainLevelPlayed = true;
        }
        SceneManager.LoadScene(miniGames[whichRandomGame], LoadSceneMode.Single);
        
        

    }

    public static void LoadRandomMinigame(string minigame) {

        // The flag follows whichRandomGame, not the name passed in.
        if (whichRandomGame == 0) {
            Debug.Log("Jetzt wird es auf true gesetzt");
            trainLevelPlayed = true;
        }
        SceneManager.LoadScene(minigame, LoadSceneMode.Single);
    }

    public static void quizGame() {
        whichKindOfGame = 2;
        whichGameMode = 3;
        GameManager.beforeMinigame();
        
    }
    public static void LoadQuizGame() {
        // Only the first quiz scene is ever loaded.
        SceneManager.LoadScene(quizGames[0], LoadSceneMode.Single);
    }


    public static void storyGame()
    {
        Debug.Log("In GameManager.storygame");
        whichKindOfGame = 1;
        whichGameMode = 1;
        whichStoryGame = firstStoryGame + 1;
        GameManager.beforeMinigame();

    }
    public static void LoadStoryGame() {
        Debug.Log("In GameManager.LoadStoryGame");
        Debug.Log(firstStoryGame);
        // The increment comes before the load, so afterwards storyGames[firstStoryGame] is the
        // scene now open.
        firstStoryGame += 1;
        Debug.Log("Nach inkrement: " + firstStoryGame);
        SceneManager.LoadScene(storyGames[firstStoryGame], LoadSceneMode.Single);
    }

    public static void afterMenu() {
        SceneManager.LoadScene("After_Menu", LoadSceneMode.Single);
    }

    public static void spielbrett() {
        SceneManager.LoadScene("Gameboard", LoadSceneMode.Single);
    }
    public void intro() {

    }
    public void playerSelect() {

    }
    public static void loadLevelByIndex() {
        if (_buildIndex != -1)
            SceneManager.LoadScene(_buildIndex);
    }

    public static Player GetPlayerByTag(string tag) {
        for (int i = 0; i < player.Count; i++) {
            // Players are matched by the tag their tagIndex selects; returns null when no player
            // has that tag.
            if (tag == CharacterSelection.myCharactersTags[player[i].tagIndex]) {
                return player[i];
            }
        }
        return null;
    }
    public static string GetTagByPlayer(Player p) {
        return CharacterSelection.myCharactersTags[p.tagIndex];
    }
    /// <summary>
    /// first ends as the last other player with a higher score than p, or as p itself when none is
    /// higher, so ties count as first. Example: p on 5 with others on 3 and 7 gives false; p on 7
    /// with others on 3 and 7 gives true. Players are compared by tag, and an empty list returns
    /// false.
    /// </summary>
    public static bool IsFirst(Player p) {
        Player first = null;
        foreach(Player other in player) {
            if(other.Equals(p)==false && p.score < other.score) {
                first = other;
            } else if(first == null) {
                first = p;
            }
        }
        if(first != null && GetTagByPlayer(first) == GetTagByPlayer(p)) {
            return true;
        } else if(first != null) {
            return false;
        } else {
            return false;
        }
    }
}
