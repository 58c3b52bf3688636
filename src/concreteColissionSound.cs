/*
 * Turns on this object's FMOD event emitter when a selected character's collider enters the
 * trigger. It turns the emitter off again 0.7 seconds after the last such entry.
 */
using UnityEngine;

public class concreteColissionSound : MonoBehaviour
{
    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if(timer >= 0.7)
        {
            gameObject.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
      
            // A slot holding 10 is skipped before it is used to index the tag array.
            if (CharacterSelection.selectedCharacters[i] != 10 && other.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
            {
                gameObject.GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                // Resetting the timer on each entry extends the on time, so repeated hits keep the
                // emitter enabled.
                timer = 0;
            }
        }

    }
}
