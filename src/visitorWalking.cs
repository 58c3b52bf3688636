using UnityEngine;

/// <summary>
/// Walks a four-leg loop. Exactly one stop flag is true at a time, and it names the leg being
/// walked.
/// </summary>
public class visitorWalking : MonoBehaviour
{
    Vector3 walking;
    float walkingSpeed;
    float timer= 0f;
    bool stop1;
    bool stop2;
    bool stop3;
    bool stop4;
    // Start is called before the first frame update
    void Start()
    {
        // Starts on the corner where leg stop4 begins, so the loop opens with that leg.
        walking = new Vector3(-5.29f, 3.19f, -3.68f);
        transform.position = walking;
        walkingSpeed = 3f;
        timer = 0f;
        stop4 = true;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // These are separate ifs, not else-if, so after a turn the next leg already moves in the
        // same frame.
        if (stop4==true) {
            // Moves along local Y. Each 90° turn about local Z sets the heading for the next leg.
            transform.Translate(0f, Time.deltaTime * walkingSpeed, 0f);

            // Eine Ecke gilt als erreicht, sobald x bzw. z ihre Grenze überschreitet; ein Schritt
            // pro Frame ist breiter als ein Fenster von wenigen Hundertsteln.
            if (transform.position.x > 0.65) {
                stop4 = false;
                stop1 = true;
                transform.Rotate(0f, 0f, 90f);
            }
        }

        if (stop1 == true) {
            transform.Translate(0f, Time.deltaTime * walkingSpeed, 0f);
        
            if (transform.position.z > -0.35) {
                stop1 = false;
                stop2 = true;
                transform.Rotate(0f, 0f, 90f);
            }
        }

        if (stop2 == true) {
            transform.Translate(0f, Time.deltaTime * walkingSpeed, 0f);
        
            if (transform.position.x < -5.29) {
                stop2 = false;
                stop3 = true;
                transform.Rotate(0f, 0f, 90f);
            }
        }

        if (stop3 == true) {
            transform.Translate(0f, Time.deltaTime * walkingSpeed, 0f);
        
            if (transform.position.z < -3.68) {
                stop3 = false;
                stop4 = true;
                transform.Rotate(0f, 0f, 90f);
            }
        }
    }
}
