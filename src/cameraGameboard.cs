/*
 * Keeps the camera aimed at the mean position of the selected characters. It also slides the
 * camera along x and z to follow them within fixed limits, while the height stays at the starting
 * y.
 */
using UnityEngine;

public class cameraGameboard : MonoBehaviour
{

    private Transform[] playerpositions;
    private Transform targetPosition;
    /// <summary>
    /// Starting position. Its y is never changed, so the camera keeps this height.
    /// </summary>
    private Vector3 cameraPosition = new Vector3(13.39f, 6.12f, -2.11f);
    private int howManyPlayers;
    private float centerX;
    private float centerY;
    private float centerZ;

    // Start is called before the first frame update
    void Start()
    {
        playerpositions = new Transform[4];
        howManyPlayers = 0;

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                howManyPlayers += 1;
                playerpositions[i] = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        centerX = 0f;
        centerY = 0f;
        centerZ = 0f;
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
               // Positions are found by tag again each frame, so the centre follows the characters
               // as they move.
               playerpositions[i] = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).transform;
               centerX += playerpositions[i].transform.position.x;
               centerY += playerpositions[i].transform.position.y;
               centerZ += playerpositions[i].transform.position.z;
            }
        }

        centerX = centerX / howManyPlayers;
        centerY = centerY / howManyPlayers;
        centerZ = centerZ / howManyPlayers;

        transform.LookAt(new Vector3(centerX, centerY, centerZ));

        // The camera sits 15 units along +x from the centre, capped at 13.39. Its z follows the
        // centre, clamped to between -4 and 0.
        cameraPosition.x = centerX+15;
        cameraPosition.z = centerZ;

        // Example: a centre of (-5, 0, -6) gives x = 10, which is kept, and z = -6, clamped to -4,
        // so the position is (10, 6.12, -4). A centre x of 2 would give 17, capped to 13.39.
        if (cameraPosition.x >= 13.39f)
        {
            cameraPosition.x = 13.39f;
        }

        if (cameraPosition.z <= -4f)
        {
            cameraPosition.z = -4f;
        }

        if (cameraPosition.z >= 0f)
        {
            cameraPosition.z = 0f;
        }

        transform.position = cameraPosition;

    }
}
