/*
 * Turns the camera each frame to face a weighted mean of the selected characters' positions and a
 * target cube. The cube counts as 30 players, so the view stays mostly on it.
 */
using UnityEngine;

public class cameraAM40 : MonoBehaviour
{

    private Transform[] playerpositions;
    private Transform targetPosition;
    public GameObject targetCube;
    private int howManyPlayers;
    private float tempX;
    private float tempY;
    private float tempZ;
    private float cubeWeight;

    // Start is called before the first frame update
    void Start()
    {
        cubeWeight = 30f;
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

        // The divisor is the player count plus the cube's weight, which matches the weighted sum
        // built in Update.
        howManyPlayers += (int)cubeWeight;
    }

    // Update is called once per frame
    void Update()
    {

        tempX = 0f;
        tempY = 0f;
        tempZ = 0f;
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                // Transforms are looked up by tag again every frame, so the current character
                // objects are always used.
                playerpositions[i] = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).transform;
                tempX += playerpositions[i].transform.position.x;
                tempY += playerpositions[i].transform.position.y;
                tempZ += playerpositions[i].transform.position.z;
            }
        }

        tempX += targetCube.transform.position.x * cubeWeight;
        tempY += targetCube.transform.position.y * cubeWeight;
        tempZ += targetCube.transform.position.z * cubeWeight;

        // Example: two players at x 0 and 10 and the cube at x 4 give (0 + 10 + 4 × 30) / 32 ≈
        // 4.06, close to the cube.
        tempX = tempX / howManyPlayers;
        tempY = tempY / howManyPlayers;
        tempZ = tempZ / howManyPlayers;

        Vector3 tempVector3 = new Vector3(tempX, tempY, tempZ);

        transform.LookAt(tempVector3);

    }
}
