/*
 * Lights up pairs of spot and point lights as the leading player reaches score milestones on the
 * board. Start finds ten objects named Spot_0 to Spot_9 and ten named Point_0 to Point_9, then
 * hides them all. Each Update first turns on every pair whose flag in GameManager.lightsAreActive
 * is set. It then finds the highest-scoring player and sets more flags once that player's object
 * stands on the board point for its score. The flags are shared state, so another script can also
 * set them and light a pair.
 */
using UnityEngine;



public class LightController : MonoBehaviour
{
    /// <summary>
    /// Slot i holds the spot light paired with pointLights[i], and both follow
    /// GameManager.lightsAreActive[i].
    /// </summary>
    private GameObject[] spotLights = new GameObject[10];
    private GameObject[] pointLights = new GameObject[10];

    // Start is called before the first frame update
    void Start()
    {
        // The bound is spotLights.Length, but the same index is used for pointLights, so both
        // arrays must keep the same length.
        for (int i = 0; i < spotLights.Length; i++)
        {
            spotLights[i] = GameObject.Find("Spot_" + i);
            pointLights[i] = GameObject.Find("Point_" + i);
            spotLights[i].SetActive(false);
            pointLights[i].SetActive(false);
        }
    }

    //Update is called once per frame
    void Update()
    {
        // This loop only turns lights on, so a lit pair stays lit. It runs before the flags below
        // are set, so a newly set flag lights its pair on the next frame.
        for (int i = 0; i < spotLights.Length; i++)
        {
            if (GameManager.lightsAreActive[i])
            {
                spotLights[i].SetActive(true);
                pointLights[i].SetActive(true);
            }
        }

        // Seeding from player 0 means the player list must have at least one entry. Because the
        // test below is a strict less-than, a tie keeps the lower-indexed player as leader.
        int maxPlayerScore = GameManager.player[0].score;
        string maxPlayerTag = CharacterSelection.myCharactersTags[GameManager.player[0].tagIndex];
        for(int i = 1; i < GameManager.player.Count; i++)
        {
            if(maxPlayerScore < GameManager.player[i].score)
            {
                maxPlayerScore = GameManager.player[i].score;
                maxPlayerTag = CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex];
            }
        }

        // The leader's object is found through the tag of its chosen character.
        GameObject maxPlayerObject = GameObject.FindGameObjectWithTag(maxPlayerTag);

        // Each check requires the leader to be within 0.5 units of the board point at its score
        // index, which means it has arrived there. For example, a leader with score 12 standing on
        // point 12 sets flags 0 to 3, while the checks from 15 upward fail.
        if (maxPlayerScore >= 0 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[0] = true;
        }
        if (maxPlayerScore >= 5 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[1] = true;
        }
        if (maxPlayerScore >= 8 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[2] = true;
        }
        if (maxPlayerScore >= 11 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[3] = true;
        }
        if (maxPlayerScore >= 15 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[4] = true;
        }
        if (maxPlayerScore >= 20 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[5] = true;
        }
        if (maxPlayerScore >= 26 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[6] = true;
        }
        if (maxPlayerScore >= 29 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[7] = true;
        }
        if (maxPlayerScore >= 33 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[8] = true;
        }
        if (maxPlayerScore >= 37 && Vector3.Distance(maxPlayerObject.transform.position, GameBoard.points[maxPlayerScore].transform.position) <= 0.5f)
        {
            GameManager.lightsAreActive[9] = true;
        }
    }
}
