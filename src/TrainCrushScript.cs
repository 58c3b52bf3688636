/*
 * Turns on the object's FMOD StudioEventEmitter when a collider tagged as a selected character
 * enters its trigger. It turns the emitter off again once half a second passes after the most
 * recent such entry.
 */
using UnityEngine;
using FMODUnity;

public class TrainCrushScript : MonoBehaviour
{

    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<StudioEventEmitter>().enabled = false;
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= 0.5)
        {
            gameObject.GetComponent<StudioEventEmitter>().enabled = false;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                if (other.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    gameObject.GetComponent<StudioEventEmitter>().enabled = true;
                    // Resetting the timer here means repeated hits keep the emitter enabled until
                    // 0.5 s pass with no new hit.
                    timer = 0;
                }
            }


        }
    }
}
