/*
 * Has empty Start and Update hooks, so the component does nothing.
 */
using UnityEngine;

public class JumpNnotRun : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
