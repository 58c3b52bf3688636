/*
 * Places the selected characters on the game board when the scene starts, and sets their scale
 * every frame. Start copies the static oldSpawnPositions and pushes apart characters that would
 * start within one unit of each other. It then spawns the characters and overwrites
 * oldSpawnPositions with the board point that matches each player's score, so the next Start of
 * this scene spawns them there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnGameboard : MonoBehaviour
{
    private List<GameObject> myCharacters = CharacterSelection.myCharacters;
    private List<string> myCharactersTags = CharacterSelection.myCharactersTags;
    /// <summary>
    /// These are static, so they keep their values across scene loads while the app runs. rb holds
    /// each spawned body by player slot.
    /// </summary>
    public static Rigidbody[] rb = new Rigidbody[4];
    public static Vector3[] oldSpawnPositions = new Vector3[4];
    private GameObject[] player = new GameObject[4];
    private Vector3[] spawnPositions = new Vector3[4];

    int[] selectedCharacters = CharacterSelection.selectedCharacters;
    public float roationSpawn;
    public float spawnScale;
    private bool wasScaled;
    private float hoeher;
    private bool positionsSeparated;


    void Start()
    {

        hoeher = 0.8f;
        // Start works on copies, so the saved positions stay unchanged until they are rewritten at
        // the end of Start.
        spawnPositions[0] = oldSpawnPositions[0];
        spawnPositions[1] = oldSpawnPositions[1];
        spawnPositions[2] = oldSpawnPositions[2];
        spawnPositions[3] = oldSpawnPositions[3];
        positionsSeparated = false;

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Only the first selected slot that has a close neighbour moves others. Once
            // positionsSeparated is set, later slots are not checked. Each moved slot goes further
            // along z: with three slots on one point, slot 1 gets +0.8 and slot 2 gets +1.6.
            if (CharacterSelection.selectedCharacters[i] != 10 && positionsSeparated == false)
            {              
                for (int j = 0; j < spawnPositions.Length; j++)
                {
                    if (CharacterSelection.selectedCharacters[j] != 10 && Vector3.Distance(spawnPositions[i], spawnPositions[j]) <= 1)
                    {
                        if (i != j)
                        {
                            spawnPositions[j].z += hoeher;
                            hoeher += 0.8f;
                            positionsSeparated = true;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < selectedCharacters.Length; i++)
        {
            if (selectedCharacters[i] < 10)
            {
                // This spawn uses the positions saved by the previous Start, not the ones computed
                // below.
                player[i] = Instantiate(myCharacters[selectedCharacters[i]], spawnPositions[i], transform.rotation * Quaternion.Euler(0, roationSpawn, 0));
                rb[i] = player[i].GetComponent<Rigidbody>();
            }
        }


        int scoreOld = 0;
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                scoreOld = GameManager.GetPlayerByTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).score;

                // Scores above 40 use the last point. For example, a score of 47 maps to
                // GameBoard.points[40].
                if(scoreOld >= 40) {
                    scoreOld = 40;
                }

                oldSpawnPositions[i] = GameBoard.points[scoreOld].transform.position;
            }

        }

    }


    void Update()
    {
        if (wasScaled == false)
        {
            for (int i = 0; i < selectedCharacters.Length; i++)
            {
                if (selectedCharacters[i] != 10)
                {
                    // If no object has this tag, player is null and the next line throws.
                    GameObject player = GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacters[i]]);
                    player.transform.localScale = new Vector3(spawnScale, spawnScale, spawnScale);
                }
            }
        }
    }
}
