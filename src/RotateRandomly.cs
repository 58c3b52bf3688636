/*
 * Once the FilmController reports that its countdown has ended, this object swings toward a new
 * random yaw target every two seconds, with pitch fixed at neigung. Every five seconds the yaw
 * range grows by 10 degrees, up to maxRotationRange.
 */
using UnityEngine;

public class RotateRandomly : MonoBehaviour
{
    float timer;
    float timer2;

    public float rotateSpeed = 1.2f;
    public float rotateRange = 10f;

    public float maxRotationRange = 70;
    
    Quaternion qTo;

    FilmController controller;

    public float neigung = 10f;

    void Start()
    {
        controller = FindObjectOfType<FilmController>();
    }

    void Update()
    {
        if (controller.countdownEnded == true)
        {
            timer += Time.deltaTime;
            timer2 += Time.deltaTime;
            if (timer > 2f)
            {
                // The yaw is drawn from -rotateRange to rotateRange, so with the default 10 it
                // lands between -10 and 10 degrees.
                qTo = Quaternion.Euler(new Vector3(neigung, Random.Range(-rotateRange, rotateRange), 0));
                timer = 0;
            }
            if (timer2 > 5f)
            {
                rotateRange += 10f;
                // Example with the defaults: the range goes 10, 20, 30 and so on, and is clamped
                // at 70.
                if (rotateRange >= maxRotationRange)
                {
                    rotateRange = maxRotationRange;
                }
                timer2 = 0f;
            }


            // Slerp with deltaTime*rotateSpeed covers a fraction of the remaining angle each
            // frame, so the motion slows as it nears qTo.
            transform.rotation = Quaternion.Slerp(transform.rotation, qTo, Time.deltaTime * rotateSpeed);
        }
    }
}
