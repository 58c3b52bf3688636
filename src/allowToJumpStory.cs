using UnityEngine;

public class allowToJumpStory : MonoBehaviour
{
    VFX_Control_Story script;
    // Start is called before the first frame update
    void Start()
    {
        script = FindObjectOfType<VFX_Control_Story>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Same rule as allowedtojumpscript, but it resets the flags and counters on VFX_Control_Story
    /// instead.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        Debug.Log("Sind in der trigger");
        if (other.gameObject.layer == 8) //if collision with other players
        {

            for (int i = 0; i < VFX_Control_Story.allowedtojump.Length; i++)
            {
                // Slot values of 10 or more mean an empty slot, so they are skipped before
                // indexing the tag array.
                if (CharacterSelection.selectedCharacters[i] < 10 && this.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    VFX_Control_Story.allowedtojump[i] = true;
                    VFX_Control_Story.jumpcount[i] = 0;
                    Debug.Log("Jetzt kann er wieder hüpfen");
                }
            }
        }
    }
}
