/*
 * Plays end-screen animations for the selected characters and starts the end-credits music
 * parameter. Half a second in, each selected character gets one of three Animator flags at random.
 * Characters given the jump flag then go through a two-second loop that clears the flag and sets
 * it again. Character objects are found by tag through the shared CharacterSelection arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimationEndscreen : MonoBehaviour
{

    float timer;
    int intTimer;
    /// <summary>
    /// Guards the one-time random assignment. The jump loop resets timer to 0, so without this flag
    /// the 0.5 check would pass again.
    /// </summary>
    bool hasAdded;
    bool somebodysJumping;
    /// <summary>
    /// Seconds since start. Unlike timer, it is never reset, so the 33-second check keeps counting
    /// through the jump loop's resets.
    /// </summary>
    float songPara;
    List<string> jumping = new List<string>(); //those are the ones who are playing the jumping animation

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        songPara += Time.deltaTime;
        timer += Time.deltaTime;
        intTimer = (int)timer;

        // From 33 s on, this enables the trigger on the object named AbspannSong every frame. If
        // no object has that name, Find returns null and the call throws.
        if (songPara >= 33f)
        {
            GameObject.Find("AbspannSong").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        }

        if (timer > 0.5 && !hasAdded)
        {
            hasAdded = true;

            for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
            {
                if (CharacterSelection.selectedCharacters[i] != 10) //An array in welchem lauter Zahlen 0-3 stehen, welche angeben welcher Charakter ausgewählt wurde. falls er Zahl 10 ist soll geskippt werden
                {
                    // With int arguments Random.Range excludes the upper bound, so random is 0, 1
                    // or 2, one branch each.
                    int random = Random.Range(0, 3);
                    string characterTag = CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]];
                    Debug.Log("temptempTag: " + characterTag);

                    Debug.Log("RandomIndex: " + random);

                    if (random == 0)
                    {
                        Debug.Log("Level2");
                        GameObject.FindGameObjectWithTag(characterTag).GetComponent<Animator>().SetBool("winner", true);

                    }

                    if (random == 1)
                    {
                        Debug.Log("Level3");
                        GameObject.FindGameObjectWithTag(characterTag).GetComponent<Animator>().SetBool("idle", true);
                        Debug.Log("Hinter Animation");
                    }

                    if (random == 2)
                    {
                        Debug.Log("Level4");
                        GameObject.FindGameObjectWithTag(characterTag).GetComponent<Animator>().SetBool("jump1", true);

                        jumping.Add(characterTag);
                        somebodysJumping = true;
                        Debug.Log("Hinter Animation");
                    }

                }
            }
        }

        if (somebodysJumping)
        {
            for (int i = 0; i < jumping.Count;i++)
            {
                // intTimer is taken before the loop, so after the first jumper resets timer at 2 s
                // the rest still see 2 and are set too. The cycle is: flag true until 1 s, false
                // from 1 s to 2 s, then true again with timer back at 0.
                if (intTimer == 1)
                {
                    Debug.Log(i);
                    Debug.Log("Jump!");
                    GameObject.FindGameObjectWithTag(jumping[i]).GetComponent<Animator>().SetBool("jump1", false);
                    Debug.Log("nach dem adden");
                }
                
                if (intTimer == 2)
                {
                    GameObject.FindGameObjectWithTag(jumping[i]).GetComponent<Animator>().SetBool("jump1", true);
                    timer = 0;
                }
            }

        }

    }
}
