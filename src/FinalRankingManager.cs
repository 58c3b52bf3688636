/*
 * Shows the end-of-game podium: Start ranks GameManager.player by score, places each player's
 * selected character on a spawn point by rank and sets its winner, loser or idle animation. It
 * also enables a sound emitter chosen by the player count. Update then switches on lights one by
 * one on a timer whose length depends on the player count, finishing with confetti. When the last
 * step runs, a single Wait coroutine fades the screen, clears RankingManager's list and loads the
 * Endscreen scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinalRankingManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by rank, so spawnPoints[0] receives the top scorer; it needs at least as many
    /// entries as there are players.
    /// </summary>
    public Transform[] spawnPoints;
    public Text[] scoretext;
    public GameObject[] points;
    public float pointsTimer;
    public int playerPointsIndex;
    /// <summary>
    /// Holds the players highest score first, built in Start by reversing sortedPlayerScoreReverse,
    /// which holds sortPlayer's ascending result.
    /// </summary>
    public Player[] sortedPlayerScore;
    public Player[] sortedPlayerScoreReverse;
    public Animator FadePanelAnim;

    private int[] playerReady;
    private int howManyPlayers;
    private int howManyWinners;
    public GameObject Konfetti;

    List<int> playerScore = new List<int>();
    List<int> playerScoreCopy = new List<int>();

    List<Player> players = new List<Player>();
    /// <summary>
    /// Fixed at four slots; Start marks a slot true when its character selection is 10 or higher.
    /// </summary>
    bool[] hasPressed = new bool[4];
    bool startFadeOut;
    bool waitStarted;
    /// <summary>
    /// Seconds since the scene started, summed in Update; every light and confetti step compares
    /// against it.
    /// </summary>
    float startTimeSound;
    public GameObject[] LightsToTurnOn;

    // Start is called before the first frame update
    void Start()
    {
        // Rankliste erstellen
        sortedPlayerScoreReverse = sortPlayer(GameManager.player);
        sortedPlayerScore = new Player[GameManager.player.Count];

        //// Ranking rückwärts sortieren, damit es absteigend statt aufsteigend wird.
        for (int i = 0; i < sortedPlayerScoreReverse.Length; i++)
        {
            // Writes each ascending entry from the end backwards, so ascending scores 2, 5, 8 for
            // A, B, C become C, B, A.
            sortedPlayerScore[(sortedPlayerScoreReverse.Length - 1) - i] = sortedPlayerScoreReverse[i];
        }
        // Only counts of 2, 3 or 4 enable an emitter; any other count leaves all three disabled.
        howManyWinners = GameManager.player.Count;
        if (howManyWinners == 2)
        {            
            GameObject.Find("SiegerEhrung2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;           
        }
        if (howManyWinners == 3)
        {
            GameObject.Find("SiegerEhrung3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }
        if (howManyWinners == 4)
        {
            GameObject.Find("SiegerEhrung4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }

        ////spawne die Charaktere, die im RankingScreen gespielt haben
        for (int i = 0; i < sortedPlayerScore.Length; i++)
        {
            string playerTag = GameManager.GetTagByPlayer(sortedPlayerScore[i]);            

            //// welcher Spieler von den Charakteren spielt?
            for (int j = 0; j < CharacterSelection.selectedCharacters.Length; j++)
            {
                ////  zugehörigen Charakter zu dem Tag finden 
                //      wenn der Spieler mitgespielt hat
                if (CharacterSelection.selectedCharacters[j] != 10 && CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[j]] == playerTag)
                {
                    // Spawns at the point for rank i, turned 180 degrees around the Y axis.
                    Instantiate(CharacterSelection.myCharacters[CharacterSelection.selectedCharacters[j]], spawnPoints[i].position, Quaternion.Euler(0, 180, 0));
                    string nameCharacter = CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[j]];
                    

                    // The winner test comes first, so a lone player (index 0 is also the last
                    // index) gets the winner animation, never loser.
                    if (i == 0)
                    {
                        //Animation siegreich
                        GameObject.FindGameObjectWithTag(nameCharacter).GetComponent<Animator>().SetBool("winner", true);
                    }
                    else if (i == sortedPlayerScore.Length - 1)
                    {
                        //Animation Verlierer
                        GameObject.FindGameObjectWithTag(nameCharacter).GetComponent<Animator>().SetBool("loser", true);
                    }
                    else
                    //Animation kein Highlight
                    {
                        GameObject.FindGameObjectWithTag(nameCharacter).GetComponent<Animator>().SetBool("idle", true);
                    }
                }
            }
        }

        ////Zähler, wie viele Spieler noch nicht enter gedrückt haben
        playerReady = new int[howManyPlayers];

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // A selection of 10 or more marks an unused slot, which counts as already pressed.
            if (CharacterSelection.selectedCharacters[i] >= 10)
            {
                hasPressed[i] = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        startTimeSound += Time.deltaTime;
        // The player count picks the schedule; for a count outside 1 to 4 no branch runs,
        // startFadeOut stays false and the scene never leaves.
        int c = GameManager.player.Count;
        


        // Each larger count adds one earlier light: with three players, light 1 turns on at 1.5 s,
        // light 2 at 4 s, and confetti with light 3 at 6 s.
        if (c == 1)
        {
            if (startTimeSound >= 1.5f)
            {
                Konfetti.SetActive(true);
                LightsToTurnOn[3].SetActive(true);
                startFadeOut = true;
            }
        }
        if (c == 2)
        {
            if (startTimeSound >= 1.5f)
            {
                LightsToTurnOn[2].SetActive(true);
            }
            if (startTimeSound >= 4f)
            {
                Konfetti.SetActive(true);
                LightsToTurnOn[3].SetActive(true);
                startFadeOut = true;

            }
        }
        if (c == 3)
        {
            if (startTimeSound >= 1.5f)
            {
                LightsToTurnOn[1].SetActive(true);
            }
            if (startTimeSound >= 4f)
            {
                LightsToTurnOn[2].SetActive(true);
            }
            if (startTimeSound >= 6f)
            {
                Konfetti.SetActive(true);
                LightsToTurnOn[3].SetActive(true);
                startFadeOut = true;

            }
        }
        if (c == 4)
        {
            if (startTimeSound >= 1.5f)
            {
                LightsToTurnOn[0].SetActive(true);
            }
            if (startTimeSound >= 4f)
            {
                LightsToTurnOn[1].SetActive(true);
            }
            if (startTimeSound >= 6f)
            {
                LightsToTurnOn[2].SetActive(true);
            }
            if (startTimeSound >= 8f)
            {
                Konfetti.SetActive(true);
                LightsToTurnOn[3].SetActive(true);
                startFadeOut = true;
            }
        }

        // starte nächste Szene
        if (startFadeOut && !waitStarted)
        {
            // waitStarted keeps Update, which keeps setting startFadeOut every frame after the
            // last step, from starting Wait more than once.
            StartCoroutine(Wait());
            waitStarted = true;
        }       
    }

    IEnumerator LightsOn()
    {
        yield return new WaitForSeconds(1);
    }

    IEnumerator Wait()
    {
        // Gives the confetti six seconds before the fade, then three more for the fade animation,
        // so the scene loads about nine seconds after the final step.
        yield return new WaitForSeconds(6);

        FadePanelAnim.SetBool("isReady", true);

        yield return new WaitForSeconds(3f);

        // Empties the static rank list so the next round does not start with these entries.
        RankingManager.playerObjectRankList.Clear();
        Debug.Log("Gehe zu Endscreen.");
        SceneManager.LoadScene("Endscreen", LoadSceneMode.Single);
    }

    // sortiert die Spieler aufsteigend nach ihren Punkten
    public Player[] sortPlayer(List<Player> playerList)
    {
        // Sorts a copy, leaving the caller's list in its original order.
        Player[] sortedPlayers = playerList.ToArray();


        int resultCount = 0;
        // Runs at most six bubble-sort passes, enough for up to seven players since each pass
        // settles the largest unsorted score.
        for (int i = 0; i < 6; i++)
        {
            // Passes stop once a pass finds every adjacent pair in order: for scores 5, 2, 8 the
            // first pass swaps to 2, 5, 8 and the second counts two ordered pairs, ending the
            // sort.
            if (resultCount != playerList.Count - 1)
            {
                resultCount = 0;
                for (int j = 1; j < playerList.Count; j++)
                {
                    // Swaps only on a strictly greater score, so tied players keep their list
                    // order.
                    if (sortedPlayers[j - 1].score > sortedPlayers[j].score)
                    {
                        Player saveScore = sortedPlayers[j - 1];
                        sortedPlayers[j - 1] = sortedPlayers[j];
                        sortedPlayers[j] = saveScore;
                    }
                    else if (sortedPlayers[j - 1].score <= sortedPlayers[j].score)
                        resultCount++;
                }
            }
        }
        // An empty list yields an empty array, and a single player is returned without any pass.
        return sortedPlayers;
    }
}
