/*
 * Sweeps this object toward random pitch and yaw targets. It picks a new target after a random
 * wait and slerps toward the current target every frame.
 */
using UnityEngine;

public class SpotlightMovement : MonoBehaviour
{
    float timer;
    public float rotateSpeed = 1.2f;
    float refreshTime = 1;
    public float rotateRange = 10f;
    public float neigungRange = 10f;
    Quaternion qTo;
    bool noTarget = true;
    void Start()
    {
        
    }

    void Update()
    {
        timer += Time.deltaTime;
        
        if (timer > refreshTime)
        {
            qTo = Quaternion.Euler(new Vector3(Random.Range(-neigungRange, neigungRange), Random.Range(-rotateRange, rotateRange), 0));
            timer = 0;
            // The next wait is between 1.1 and 4.2 seconds. The first wait is 1 second.
            refreshTime = Random.Range(1.1f, 4.2f);
        }
        transform.rotation = Quaternion.Slerp(transform.rotation, qTo, Time.deltaTime * rotateSpeed);
    }
}
