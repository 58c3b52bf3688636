/*
 * Drives a NavMeshAgent through a list of waypoints with the Animator's run flag set, moving on
 * once within one unit of the current point.
 */
using UnityEngine;
using UnityEngine.AI;

public class PathSeeking : MonoBehaviour
{

    public Transform[] points;

    GameBoard board;

    NavMeshAgent nav;

    public int i;

    // Use this for initialization
    void Start()
    {
        nav = GetComponent<NavMeshAgent>();

        board = GetComponent<GameBoard>();

        GetComponent<Animator>().SetBool("run", true);

    }
    void FixedUpdate()
    {


        nav.destination = points[i].position;

        if (Vector3.Distance(transform.position, points[i].position) < 1)
        {

            // From index 2 the step gives 3, which the next check resets to 0, so points 0 to 2
            // are cycled.
            if (i < 3)
            {
                i = i + 1;
            }
            if (i == 3)
            {
                i = 0;
            }
        }

    }

  

    // Update is called once per frame
    void Update()
    {

    }

}
