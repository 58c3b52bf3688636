using UnityEngine;

public class LogoMovement : MonoBehaviour
{

    public Animator ani;


    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Animator assigned in the inspector with this object's own.
        ani = gameObject.GetComponent<Animator>();
        ani.SetBool("umfahren", false);
    }

    // Update is called once per frame
    void Update()
    {
        // Reacts to button 2 on any of the four joysticks. The flag is only reset in Start, so it
        // stays set until the scene reloads.
        if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.Joystick2Button2) || Input.GetKeyDown(KeyCode.Joystick3Button2) || Input.GetKeyDown(KeyCode.Joystick4Button2)) {
            ani.SetBool("umfahren", true);
        }
    }
}
