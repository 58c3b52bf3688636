/*
 * For each entry in GameManager.player, finds the scene object tagged with that player's
 * CharacterSelection.myCharactersTags entry and adds a Pathfinding and a NavMeshAgent component,
 * then sets the agent's height and radius and sends it "FindPoints". Every step repeats the tag
 * lookup.
 */
using UnityEngine;

public class AddScript : MonoBehaviour {


    // Use this for initialization
    void Start () {
		for (int i = 0; i < GameManager.player.Count; i++)
		{
            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]).AddComponent<Pathfinding>();
            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]).AddComponent<UnityEngine.AI.NavMeshAgent>();
			GameObject.FindGameObjectWithTag (CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]).GetComponent<UnityEngine.AI.NavMeshAgent>().height = 0.12f;
            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]).GetComponent<UnityEngine.AI.NavMeshAgent>().radius = 0.08f;
            // DontRequireReceiver means no error is raised if nothing on the object handles
            // FindPoints.
            GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[GameManager.player[i].tagIndex]).SendMessage("FindPoints", SendMessageOptions.DontRequireReceiver);

        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
