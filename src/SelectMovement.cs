/*
 * Drives this object's Animator. The rueberfahren flag starts false and turns true when button 2
 * is pressed on any of joysticks 1 to 4. Nothing here sets it back to false.
 */
using UnityEngine;

public class SelectMovement : MonoBehaviour
{
    public Animator ani;

    void Start()
    {
        ani = gameObject.GetComponent<Animator>();
        ani.SetBool("rueberfahren", false);
    }

    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Joystick1Button2)|| Input.GetKeyDown(KeyCode.Joystick2Button2)|| Input.GetKeyDown(KeyCode.Joystick3Button2)  || Input.GetKeyDown(KeyCode.Joystick4Button2))
        {
            ani.SetBool("rueberfahren", true);
        }

    }
}
