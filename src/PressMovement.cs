using UnityEngine;
using UnityEngine.UI;

public class PressMovement : MonoBehaviour
{
    public Animator ani;

    // Start is called before the first frame update
    void Start()
    {

        ani = this.gameObject.GetComponent<Animator>();
        ani.SetBool("vorfahren", false);

    }

    // Update is called once per frame
    void Update()
    {
        // The X button on any of the four joysticks starts the animation. Nothing here sets
        // vorfahren back to false, so it stays on.
        if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.Joystick2Button2) || Input.GetKeyDown(KeyCode.Joystick3Button2) || Input.GetKeyDown(KeyCode.Joystick4Button2))
        {
            ani.SetBool("vorfahren", true);
        }
    }
}
