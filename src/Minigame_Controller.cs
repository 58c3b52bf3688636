/*
 * Ends a minigame: given the winner, it ranks the selected players by the winCounter read from
 * objects Image1 to Image4, appends their tags in that order to
 * RankingManager.playerObjectRankList, shows a random end text and triggers sounds. After
 * GameManager.pastGameDelay it fades out and hands control to GameManager.pastMinigame. addWinner
 * must run first, since it creates the playerSafety list that sortByWinCounter fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Minigame_Controller : MonoBehaviour
{
    public List<GameObject> rank;
    public List<int> counter; 
    private List<int> playerSafety;
    bool ranked;
    public bool gameFinished;
    string winnerTag;

    public Text fertigText;
    bool fertigTextDone;

    public Animator FadePanelAnim;

    private Player_Control playerControl;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = FindObjectOfType<Player_Control>();
        GameObject.Find("Clockwork_Object").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
    }

    public void addWinner(GameObject winner)
    {
        // Both lists are recreated on every call; rank ends as the winner first, then one entry
        // per selectedCharacters slot that is not 10.
        rank = new List<GameObject>();
        playerSafety = new List<int>();

        rank.Add(winner);
        winnerTag = winner.tag;

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                rank.Add(CharacterSelection.myCharacters[CharacterSelection.selectedCharacters[i]]);
            }
        }
        for (int i = 0; i < rank.Count; i++)
        {
        }
        sortByWinCounter();
    }

    public void sortByWinCounter()
    {
        // Slots equal to 10 are skipped here and below, so counter[j] and playerSafety[j] refer to
        // the same player, provided counter was empty beforehand, since values are appended to it.
        for (int i = 0; i < 4; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                GameObject newObj = GameObject.Find("Image" + (i + 1).ToString());
                int newCounter = newObj.GetComponent<Writing>().winCounter;
                counter.Add(newCounter);
            }
        }
        List<int> counterSave = new List<int>();
        for (int i = 0; i < counter.Count; i++)
        {
            counterSave.Add(counter[i]);
        }
        // Sort then Reverse gives the counts highest first.
        counterSave.Sort();
        counterSave.Reverse();
        for (int i = 0; i < counterSave.Count; i++)
        {
            Debug.Log(counterSave[i]);
        }
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                playerSafety.Add(CharacterSelection.selectedCharacters[i]);
            }
        }
        for (int i = 0; i < counterSave.Count; i++)
        {
            // Traced: counts 5, 8, 5 give counterSave 8, 5, 5; i 0 adds the second player's tag, i
            // 1 adds the first and third together in slot order, and i 2 adds nothing.
            for (int j = 0; j < counter.Count; j++)
            {
                // Ein Gleichstand steht in counterSave mehrfach; seine Spieler werden nur beim ersten
                // dieser Einträge übernommen.
                if (playerSafety[j] != 10 && counterSave[i] == counter[j] && (i == 0 || counterSave[i] != counterSave[i - 1]))
                {
                    RankingManager.playerObjectRankList.Add(CharacterSelection.myCharactersTags[playerSafety[j]]);
                }
            }
        }
        for (int i = 0; i < RankingManager.playerObjectRankList.Count; i++)
        {
            Debug.Log(RankingManager.playerObjectRankList[i]);
        }

        if (!fertigTextDone)
        {
            fertigText.text = GameManager.endTexte[UnityEngine.Random.Range(0, GameManager.endTexte.Length)];
            fertigTextDone = true;
        }

        GameObject.Find("Clockwork_Object").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        StartCoroutine(WaitYippie());
        // Order of the ending: the Yippie emitter turns on one second from now, wait runs after
        // GameManager.pastGameDelay, and LoadNextLvl 2.2 seconds after that.
        Invoke("wait", GameManager.pastGameDelay);
    }

    private IEnumerator WaitYippie()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.Find("Yippie").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
    }

    public void wait()
    {
        // Reversing puts the entries added above in lowest-count-first order, with tied players
        // also in reversed slot order.
        RankingManager.playerObjectRankList.Reverse();
        FadePanelAnim.SetBool("isReady", true);
        Invoke("LoadNextLvl", 2.2f);
    }

    public void LoadNextLvl()
    {
        Debug.Log("Loading past Minigame");
        GameManager.pastMinigame();
    }
}
