/*
 * Turns this object to a new random yaw every timerForNewPath seconds. Update starts the waiting
 * coroutine only while inCoRoutine is clear, so only one wait runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomRotation : MonoBehaviour
{
    public float timerForNewPath;
    bool inCoRoutine;

    void Start()
    {
        
    }

    void Update()
    {
        if (!inCoRoutine)
        {
            StartCoroutine("DoSomething");
        }
       
    }

    IEnumerator DoSomething()
    {
        inCoRoutine = true;
        yield return new WaitForSeconds(timerForNewPath);
        rotateCamera();
        inCoRoutine = false;
    }

    void rotateCamera()
    {
        float randomZahl = UnityEngine.Random.RandomRange(0, 50);
        // Each new yaw also sets pitch and roll to zero.
        transform.eulerAngles = new Vector3(0, randomZahl, 0);
    }
}
