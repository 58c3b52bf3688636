using UnityEngine;

public class MakePlayersBigger : MonoBehaviour
{
    private Vector3 size = new Vector3(1.5f, 1.5f, 1.5f);
    // Start is called before the first frame update
    void Start()
    {
        // Scales each selected player's figure to 1.5 times; SpawnPlayers.rb needs one entry per
        // selected character.
        for(int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            SpawnPlayers.rb[i].transform.localScale = size;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
