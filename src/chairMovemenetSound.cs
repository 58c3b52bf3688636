/*
 * Uses the same speed-based switch between two FMOD global parameter triggers as the car sound,
 * with a 2-second start delay and a 0.5 speed threshold.
 */
using UnityEngine;

public class chairMovemenetSound : MonoBehaviour
{
    public FMODUnity.StudioGlobalParameterTrigger volumeUp;
    public FMODUnity.StudioGlobalParameterTrigger volumeDown;
    private float velocity;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        volumeUp.enabled = false;
        volumeDown.enabled = true;

        velocity = 0f;
        timer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // timer is never reset: there are no checks in the first two seconds, then a check every
        // frame.
        if(timer > 2f)
        {
            velocity = gameObject.GetComponent<Rigidbody>().velocity.magnitude;

            // Disabling one trigger before enabling the other keeps only one of them on at a time.
            if (velocity >= 0.5f)
            {
                volumeDown.enabled = false;
                volumeUp.enabled = true;
            }
            else
            {
                volumeUp.enabled = false;
                volumeDown.enabled = true;
            }
        }
    }
}
