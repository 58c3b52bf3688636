/*
 * Reacts when a character's renderer leaves every camera view. It finds the tagged character root,
 * records its tag in RankingManager.playerObjectRankList, plays the CutOut sound at its position,
 * destroys it and decrements FilmController.playerFinishedCounter. When that counter is 1, the
 * confirmed character not yet ranked gets its winner animation, is spared from destruction, and
 * the static finished timer starts. Update then sets the FilmController fade after 1.8 s and calls
 * GameManager.pastMinigame after 3.2 s.
 */
using FMODUnity;
using UnityEngine;

public class DestroyInvisible : MonoBehaviour
{
    public GameObject soundSource;
    GameObject currentParent;
    Vector3 tempPosition;
    public static bool spielzuende;
    bool[] scheisseArray;

    /// <summary>
    /// Static and shared by every instance; each Start resets it, and it only matters once
    /// finishedTimerBool is set.
    /// </summary>
    public static float finishedTimer;
    public static bool finishedTimerBool;

    /// <summary>
    /// Set when the winner is chosen, so that character is not destroyed if it later leaves view.
    /// </summary>
    public static bool lastPlayer;

    // Start is called before the first frame update
    void Start()
    {
        lastPlayer = false;
        soundSource = GameObject.Find("CutOut");
        scheisseArray = new bool[GameManager.player.Count];
        finishedTimer = 0f;
        finishedTimerBool = false;
    }

    // Update is called once per frame
    void Update()
    {
        finishedTimer += Time.deltaTime;
        if (finishedTimer >= 1.8f && finishedTimerBool)
        {
            Debug.Log("Sind im erste Timer");
            FindObjectOfType<FilmController>().FadePanelAnim.SetBool("isReady", true);
        }
        if (finishedTimer >= 3.2f && finishedTimerBool)
        {
            Debug.Log("Sind in zweiten Teimer");
            GameManager.pastMinigame();
        }
    }

    void OnBecameInvisible()
    {
        // The renderer may sit one to three levels below the tagged root; each line climbs one
        // more level while the tag is still Untagged.
        currentParent = gameObject.transform.parent.gameObject;
        if (currentParent.tag == "Untagged") currentParent = currentParent.transform.parent.gameObject;
        if (currentParent.tag == "Untagged") currentParent = currentParent.transform.parent.gameObject;

        //Austausch, damit immer der letzte player dranbleibt
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // 10 marks a slot without a confirmed character.
            if(CharacterSelection.selectedCharacters[i] != 10)
            {
                if (currentParent.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    // Tags are appended in the order characters leave view, so list order follows
                    // that sequence.
                    RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                    tempPosition = new Vector3(currentParent.transform.position.x, currentParent.transform.position.y,
                    currentParent.transform.position.z);
                    soundSource.transform.position = tempPosition;
                    FilmController.soundResetTimer = 0;
                    soundSource.GetComponent<StudioEventEmitter>().enabled = true;
                    if (!lastPlayer)
                    {
                        Destroy(GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]));
                    }
                    FilmController.playerFinishedCounter--;
                }
            }   
        }

        //Debug des Arrays, wer eingetragen ist 
        for (int i = 0; i < RankingManager.playerObjectRankList.Count; i++)
        {
            Debug.Log("Folgender Player in RankingManagerList: "+RankingManager.playerObjectRankList[i]);
        }

        //Setzen des Animator bools
        if (FilmController.playerFinishedCounter == 1)
        {
            // Runs on any invisibility event while the counter is 1, including one that matched no
            // character.
            spielzuende = true;
            Debug.Log("REACHED IT");
            Debug.Log("Sind nach der Falsesetzmethode");
            bool alreadyRanked = false;
            for( int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                Debug.Log("Sind in der for");
                if(CharacterSelection.selectedCharacters[i] != 10)
                {
                    for (int j = 0; j < RankingManager.playerObjectRankList.Count; j++)
                    {
                        if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == RankingManager.playerObjectRankList[j])
                        {
                            alreadyRanked = true;
                            Debug.Log("Sind in der winnertrue");
                        }
                    }
                    if (!alreadyRanked)
                    {
                        GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).GetComponent<Animator>().SetBool("run", false);
                        Debug.Log("Findobje...: "+ GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]));
                        GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).GetComponent<Animator>().SetBool("winner", true);
                        Debug.Log("Setzen FinsihedTimer true");
                        finishedTimerBool = true;
                        finishedTimer = 0;
                        Debug.Log("bool: " +finishedTimerBool + " timer " +finishedTimer);
                        lastPlayer = true;
                        // Camera rotation stops once the winner is set.
                        GameObject.Find("Main Camera").GetComponent<RotateRandomly>().enabled = false;
                    }

                }
                // alreadyRanked is declared outside the loop, so it must be cleared after each
                // slot. Otherwise, once one ranked slot was seen, every later slot would count as
                // ranked and no winner would be picked among them.
                alreadyRanked = false;
            }
        }
        
    }

}
