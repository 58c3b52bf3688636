/*
 * Enables the object's FMOD StudioEventEmitter when a collider tagged as a selected character
 * enters its trigger. It disables the emitter once 0.5 s pass without another such entry; Start
 * leaves it disabled.
 */
using UnityEngine;
using FMODUnity;

public class trainHitSound : MonoBehaviour
{

    public float timer;

    public trainHitSound()
    {

    }

    void Awake()
    {

    }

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

    private void OnTriggerEnter(Collider other)
    {

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            // Slots holding 10 are skipped. For the others, the selected value indexes
            // myCharactersTags to get that character's tag.
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                if (other.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    gameObject.GetComponent<StudioEventEmitter>().enabled = true;
                    timer = 0;
                }
            }


        }
    }
}
