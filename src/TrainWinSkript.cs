/*
 * Plays this object's sound for about 1.3 seconds each time a selected player's collider enters
 * the trigger. OnTriggerEnter enables the emitter and zeroes the timer, and Update disables it
 * once the timer reaches 1.3.
 */
using FMODUnity;
using UnityEngine;

public class TrainWinSkript : MonoBehaviour
{
    public float timer;
    void Start()
    {
        this.gameObject.GetComponent<StudioEventEmitter>().enabled = false;
        timer = 0;
    }

    void Update()
    {

        timer += Time.deltaTime;

        if (timer >= 1.3)
        {
            this.gameObject.GetComponent<StudioEventEmitter>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // A slot value of 10 is skipped before it is used as an index into the tag list.
            if (CharacterSelection.selectedCharacters[i] != 10 && other.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
            {
                this.gameObject.GetComponent<StudioEventEmitter>().enabled = true;
                timer = 0;
            }
        }
    }
}
