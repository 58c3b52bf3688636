/*
 * Presents the ranking after a round from a static list of player tags. It awards points to the
 * ranked players, spawns their characters one at a time from last place to first, and reveals one
 * point label per second. After all labels are shown, it fades out and calls
 * GameManager.spielbrett. Start reverses the list so index 0 is first place, and the scoring,
 * spawning, labels and animation choice all index it that way. Update advances the timers and
 * starts the coroutines, latches a first button press per joystick, and enables confetti after a
 * delay set by the player count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingManager : MonoBehaviour
{
    private Rigidbody[] rbs = SpawnPlayers.rb;

    public Transform[] spawnPoints;
    /// <summary>
    /// Static, so it outlives this scene; Start reverses it in place on every run, and Wait clears
    /// it only when GameManager.playedLastGame is false.
    /// </summary>
    public static List<string> playerObjectRankList = new List<string>();
    public Text[] scoretext;

    /// <summary>
    /// Labels pair with ranks from the end: rank r uses points[points.Length - 1 - r], so the array
    /// needs at least one entry per player.
    /// </summary>
    public GameObject[] points;
    public float pointsTimer;

    public int playerPointsIndex;

    public Animator FadePanelAnim;

    private int[] playerReady;

    /// <summary>
    /// One flag per joystick 1 to 4; once a flag is true, that joystick is no longer polled.
    /// </summary>
    bool[] hasPressed = new bool[4];



    /// <summary>
    /// Spawning counts down from the last rank to 0; as a field initializer it reads the player
    /// count when the component is created.
    /// </summary>
    int rankToSpawn = GameManager.player.Count - 1;

    private int howManyPlayers;

    bool playerspawned = false;

    bool waitStarted = false;

    private float startSpawnPlayers;
    private float startSpawnPlayersTarget;
    public GameObject Konfetti;

    private float KonfettiTimer;
    private float startNumbersTimer;

    // Use this for initialization
    void Start()
    {
       
        KonfettiTimer = 0f;

        Konfetti.SetActive(false);

        startSpawnPlayers = 0;
        startSpawnPlayersTarget = 0.5f;

        playerPointsIndex = GameManager.player.Count;
        Debug.Log("Player Points Index: " + playerPointsIndex);
        // From here on, index 0 is first place; pointsToPlayer, called below, relies on this, so
        // the reversal must come first.
        playerObjectRankList.Reverse();

        playerReady = new int[howManyPlayers];

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Slots whose selection is 10 or more start as pressed, so their buttons are never
            // polled; hasPressed has only four flags for these indexes.
            if (CharacterSelection.selectedCharacters[i] >= 10)
            {

                hasPressed[i] = true;

            }
        }

        pointsToPlayer();

        Debug.Log("HOW MANY PLAYERS: " + GameManager.player.Count);

        // Only the emitter matching the player count is enabled, and unused positions are
        // deactivated; GameObject.Find returns only active objects, so these must be active when
        // the scene starts.
        if(GameManager.player.Count == 2)
        {
            GameObject.Find("SiegerTreppchen2").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;

            GameObject.Find("Pos3").SetActive(false);
            GameObject.Find("Pos4").SetActive(false);


        }
        if (GameManager.player.Count == 3)
        {
            GameObject.Find("SiegerTreppchen3").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;

            GameObject.Find("Pos4").SetActive(false);
        }
        if (GameManager.player.Count == 4)
        {
            GameObject.Find("SiegerTreppchen4").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
        }


        GameObject.Find("GameboardResetPara").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;

    }


    private void Update()
    {
   

        KonfettiTimer += Time.deltaTime;
        startNumbersTimer += Time.deltaTime;

        startSpawnPlayers += Time.deltaTime;

        // playerspawned is cleared only when a WaitPlayersToSpawn coroutine finishes, so ranks
        // spawn one at a time about a second apart; with 3 players, ranks 2, 1 and 0 go to
        // spawnPoints[2], [1] and [0].
        if (startSpawnPlayers >= startSpawnPlayersTarget && rankToSpawn>= 0 && playerspawned == false)
        {
            Debug.Log("in der ersten if");

            playerspawned = true;
            ////Instantiate the previously chosen Prefab of the player
            for (int j = 0; j < CharacterSelection.myCharactersTags.Count; j++)
            {
                Debug.Log("In der For");
                // j is the character index whose tag matches this rank's tag; it also selects the
                // prefab in CharacterSelection.myCharacters.
                if (playerObjectRankList[rankToSpawn] == CharacterSelection.myCharactersTags[j])
                {
                    Debug.Log("Jetzt wird gleich folgender geaddet: " + playerObjectRankList[rankToSpawn]);
                    StartCoroutine(WaitPlayersToSpawn(rankToSpawn, j));
                    
                        howManyPlayers++;
                    
                }
            }
            rankToSpawn--;
        }


        pointsTimer += Time.deltaTime;

        for (int i = 0; i<playerObjectRankList.Count; i++)
        {

        }

        // pointsTimer has been running since Start, so the first label appears at 1.5 s and each
        // later one 1 s after the previous.
        if (startNumbersTimer >= 1.5f && pointsTimer >= 1f)
        {
            pointsTimer = 0;

            if (GameManager.trainLevelPlayed == true && playerPointsIndex > 0)
            {


                // With 4 labels and 3 players, index 3 shows last place (list[2]) on points[1],
                // then list[1] on points[2], and first place (list[0]) on points[3].
                Player player = GameManager.GetPlayerByTag(playerObjectRankList[playerPointsIndex -1]);

                points[points.Length - playerPointsIndex].GetComponent<Text>().text = "+" + player.temporaryScore;

                points[points.Length - playerPointsIndex].SetActive(true);
                playerPointsIndex--;

            }
            else if (playerPointsIndex > 0)
            {
                points[points.Length - playerPointsIndex].SetActive(true);
                playerPointsIndex--;
            }

        }

        // waitStarted keeps Wait from being restarted every frame; with zero players it starts on
        // the first frame.
        if (playerPointsIndex <= 0 && !waitStarted)
        {
            StartCoroutine(Wait());
            waitStarted = true;

        }

        if (hasPressed[0] == false)
        {
            checkInputJoystick_1();
        }

        if (hasPressed[1] == false)
        {
            checkInputJoystick_2();
        }
        if (hasPressed[2] == false)
        {
            checkInputJoystick_3();
        }
        if (hasPressed[3] == false)
        {
            checkInputJoystick_4();
        }

        // Confetti waits as many seconds as there are players; with any other count it stays off.
        if (GameManager.player.Count == 2)
        {
            if (KonfettiTimer >= 2f)
            {
                Konfetti.SetActive(true);
            }
            }
        else if(GameManager.player.Count == 3)
        {
            if (KonfettiTimer >= 3f)
            {
                Konfetti.SetActive(true);
            }
        }
        else if (GameManager.player.Count == 4)
        {
            if (KonfettiTimer >= 4f)
            {
                Konfetti.SetActive(true);
            }
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);

            FadePanelAnim.SetBool("isReady", true);

        yield return new WaitForSeconds(2f);

        if (GameManager.playedLastGame == false)
        {
            playerObjectRankList.Clear();
        }

		GameManager.trainLevelPlayed = false;

		GameManager.spielbrett();



    }

    /// <summary>
    /// Spawns character j at spawnPoints[rank] turned 180 degrees, then picks the animation by rank:
    /// first wins, last loses, others idle.
    /// </summary>
    IEnumerator WaitPlayersToSpawn(int rank, int j)
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("Bin in Coroutine");
        Debug.Log(rank +" " + j);
        Instantiate(CharacterSelection.myCharacters[j], spawnPoints[rank].position, Quaternion.Euler(0f, 180f, 0f));

        for (int k = 0; k < playerObjectRankList.Count; k++)
        {
            if (playerObjectRankList[k] == CharacterSelection.myCharactersTags[j])
            {

                if (k == 0)
                {
                    // The animator is looked up by tag rather than taken from the new instance, so
                    // the object Unity finds with that tag must be the spawned one. With two
                    // players, k 0 wins and k 1 is the loser.
                    GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[j]).GetComponent<Animator>().SetBool("winner", true);
                }
                else if (k == playerObjectRankList.Count - 1)
                {
                    GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[j]).GetComponent<Animator>().SetBool("loser", true);
                }
                else
                {
                    GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[j]).GetComponent<Animator>().SetBool("idle", true);
                }

            }
        }



  
        // Lets Update spawn the next rank.
        playerspawned = false;
    }

    /// <summary>
    /// Joystick N button 0 sets slot N - 1, and only once, since Update stops polling that slot
    /// afterwards.
    /// </summary>
    private void checkInputJoystick_1()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            hasPressed[0] = true;
        }
    }
    private void checkInputJoystick_2()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            hasPressed[1] = true;
        }
    }
    private void checkInputJoystick_3()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            hasPressed[2] = true;
        }
    }

    private void checkInputJoystick_4()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            hasPressed[3] = true;
        }
    }

    public void pointsToPlayer()
    {

        if (GameManager.trainLevelPlayed == false)
        {
            for (int i = 0; i < playerObjectRankList.Count; i++)
            {

                // Rank 0 gets 3, rank 1 gets 2, rank 2 gets 1 and rank 3 gets 0, which holds only
                // because Start has already reversed the list.
                GameManager.GetPlayerByTag(playerObjectRankList[i]).score += 3-i;

            }

        }
        else if (GameManager.trainLevelPlayed == true)
        {
            for (int i = 0; i < playerObjectRankList.Count; i++)
            {

                // The same temporaryScore is what Update later shows as the "+" label text.
                GameManager.GetPlayerByTag(playerObjectRankList[i]).score += GameManager.GetPlayerByTag(playerObjectRankList[i]).temporaryScore;

            }
        }
    }
}
