/*
 * Spawns each selected character at its position in spawnPositions, set in the inspector, and
 * stores its Rigidbody by slot in the static rb array. Each spawn uses the spawner's rotation
 * turned by roationSpawn around y. Update then sets every selected character's scale to spawnScale
 * each frame, finding each one by its character tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnPlayers : MonoBehaviour
{
    private List<GameObject> myCharacters = CharacterSelection.myCharacters;
    private List<string> myCharactersTags = CharacterSelection.myCharactersTags;
    public static Rigidbody[] rb = new Rigidbody[4];
    private GameObject[] player = new GameObject[4];
    public Vector3[] spawnPositions = new Vector3[4];
    int[] selectedCharacters = CharacterSelection.selectedCharacters;
    public float roationSpawn;
    public float spawnScale;
    private bool wasScaled;
    private float timer;
    private int blobCounter;
    private GameObject spawnSound;
    private int howManyPlayers;
    


    void Start()
    {
        howManyPlayers = GameManager.player.Count;
        spawnSound = Resources.Load<GameObject>("Sounds/SpawnSound");

        for (int i = 0; i < selectedCharacters.Length; i++)
        {
            // Only values below 10 are spawned. The value indexes myCharacters here, and
            // myCharactersTags in Update.
            if (selectedCharacters[i] < 10)
            {
                player[i] = Instantiate(myCharacters[selectedCharacters[i]], spawnPositions[i], transform.rotation * Quaternion.Euler(0, roationSpawn, 0));
                rb[i] = player[i].GetComponent<Rigidbody>();    // Spieler Regidbody
            }

        }
    }

    void Update()
    {        
        if(wasScaled == false) {
            for(int i = 0; i < selectedCharacters.Length; i++) {
                if(selectedCharacters[i] != 10) {
                    // This returns the first object with the tag, so each character needs its own
                    // distinct tag. A missing tag gives null, and the next line throws.
                    GameObject player = GameObject.FindGameObjectWithTag(myCharactersTags[selectedCharacters[i]]);
                    player.transform.localScale = new Vector3(spawnScale, spawnScale, spawnScale);
                }
            }
        }
    }

}
