/*
 * Switches between two FMOD global parameter triggers based on the Rigidbody's speed. volumeUp is
 * enabled at 1 unit per second or more, volumeDown otherwise.
 */
using UnityEngine;
using FMODUnity;

public class carMovementSound : MonoBehaviour
{
    public FMODUnity.StudioGlobalParameterTrigger volumeDown;
    public FMODUnity.StudioGlobalParameterTrigger volumeUp;
    private float velocity;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        volumeDown.enabled = true;
        volumeUp.enabled = false;

        velocity = 0f;
        timer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // timer is never reset, so after the first second the check runs every frame. Until then,
        // volumeDown stays on from Start.
        if(timer > 1f)
        {
            velocity = gameObject.GetComponent<Rigidbody>().velocity.magnitude;

            if (velocity >= 1f)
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
