using UnityEngine;

/// <summary>
/// On a hit from layer 8, resets the jump state of the player whose character tag matches this
/// object's tag.
/// </summary>
public class allowedtojumpscript : MonoBehaviour
{
    VFXcontrol script;

    // Start is called before the first frame update
    void Start()
    {
        script = FindObjectOfType<VFXcontrol>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        Debug.Log("Sind in der trigger");
        if (other.gameObject.layer == 8) //if collision with other players
        {

            for (int i = 0; i < VFXcontrol.allowedtojump.Length; i++)
            {
                // Slot values of 10 or more mean no character is selected, so the tag lookup only
                // runs for occupied slots.
                if (CharacterSelection.selectedCharacters[i] < 10 && this.tag == CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]])
                {
                    VFXcontrol.allowedtojump[i] = true;
                    VFXcontrol.jumpcount[i] = 0;
                    Debug.Log("Jetzt kann er wieder hüpfen");
                }
            }
        }
    }
}
