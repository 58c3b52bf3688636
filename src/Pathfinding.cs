using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

public class Pathfinding : MonoBehaviour
{
    private Player player;
    private NavMeshAgent nav;
    private int i;
    private int score;


    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        nav = GetComponent<NavMeshAgent>();
        // The score is read once at start; later score changes are not followed.
        score = GameManager.GetPlayerByTag(tag).score;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
           
        // Field 40 is the last one, and any score of 40 or more walks there. GameBoard.points
        // needs at least 41 entries.
        if (score < 40)
        {
            nav.destination = GameBoard.points[score].transform.position;
            GetComponent<Animator>().SetBool("run", true);
        }
        else
        {
            nav.destination = GameBoard.points[40].transform.position;
        }

        //Wenn die Spielfigur das Zielfeld erreicht hat, zählt der Timer bis er 1,5 Sekunden überstiegen und spielt die Idle Animation ab.
        if (Vector3.Distance(transform.position, GameBoard.points[score < 40 ? score : 40].transform.position) <= 0.5f)
        {
            GetComponent<Animator>().SetBool("run", false);
            // The timer only grows while the figure is within 0.5 units of its field and is never
            // reset. Inside FixedUpdate, Time.deltaTime is the fixed step.
            timer += Time.deltaTime;
            if (timer > 1.5)
            {
                GetComponent<Animator>().SetBool("idle", true);
                if (this.tag != "Player_VFX")
                {
                    // The emitter is looked up by an object whose name equals this figure's tag.
                    GameObject.Find(tag).GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                }
            }
        }
    }


}
