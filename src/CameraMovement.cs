/*
 * Plays the camera's entry animation. Start clears the Animator's reinfahren bool. A button 2
 * press on any of joysticks 1–4 sets that bool and the static animationDone flag, which no code
 * here resets.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    public Animator ani;
    public static bool animationDone;


    // Use this for initialization
    void Start ()
    {
        ani = gameObject.GetComponent<Animator>();
        ani.SetBool("reinfahren", false);
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Joystick1Button2) ||
            Input.GetKeyDown(KeyCode.Joystick2Button2) ||
            Input.GetKeyDown(KeyCode.Joystick3Button2) ||
            Input.GetKeyDown(KeyCode.Joystick4Button2) 
      )
        {
            animationDone = true;
            ani.SetBool("reinfahren", true);
        }
    }
}
