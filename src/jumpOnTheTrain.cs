/*
 * Lets four players jump by gamepad: each frame Update polls button 0 on joysticks 1 to 4 and, on
 * a press, gives the matching player's Rigidbody an impulse of jumpForce. Start must cache the
 * four Rigidbodies and build jumpForce before the first Update; the player objects are assigned in
 * the inspector.
 */
using UnityEngine;

public class jumpOnTheTrain : MonoBehaviour
{
    Rigidbody rbPlayer1, rbPlayer2, rbPlayer3, rbPlayer4;
    public GameObject player1, player2, player3, player4;
    float jumpStrength = 1f, howFarUp = 0.7f;
    Vector3 jumpForce, posPlayer1, posPlayer2, posPlayer3, posPlayer4;
    void Start()
    {
        rbPlayer1 = player1.GetComponent<Rigidbody>();
        rbPlayer2 = player2.GetComponent<Rigidbody>();
        rbPlayer3 = player3.GetComponent<Rigidbody>();
        rbPlayer4 = player4.GetComponent<Rigidbody>();
        // howFarUp goes on y and jumpStrength on z, so each press pushes up by 0.7 and along z by
        // 1 as one impulse.
        jumpForce = new Vector3(0, howFarUp, jumpStrength);
        posPlayer1 = new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z);
        Debug.Log(posPlayer1);
        
    }

    // Update is called once per frame
    void Update()
    {
        checkInputJoystick_1();
        checkInputJoystick_2();
        checkInputJoystick_3();
        checkInputJoystick_4();
        
    }

    private void checkInputJoystick_1()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            // Impulse mode applies the whole push on the press frame, so the velocity change is
            // jumpForce divided by the body's mass.
            rbPlayer1.AddForce(jumpForce, ForceMode.Impulse);
            Debug.Log("Push1");
        }
    }
    private void checkInputJoystick_2()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            rbPlayer2.AddForce(jumpForce, ForceMode.Impulse);
            Debug.Log("Push2");
        }
    }
    private void checkInputJoystick_3()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            rbPlayer3.AddForce(jumpForce, ForceMode.Impulse);
            Debug.Log("Psuh3");
        }
    }
    private void checkInputJoystick_4()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            rbPlayer4.AddForce(jumpForce, ForceMode.Impulse);
            Debug.Log("Push4");
        }
    }
}
