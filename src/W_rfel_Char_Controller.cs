/*
 * Moves four player rigidbodies from the D-pads of four gamepads. Start caches each assigned
 * player's Rigidbody, so all four players must be set in the inspector. Each Update polls
 * joysticks 1 to 4 in turn, then reads the X-Axis and Y-Axis values into the public x and y
 * fields.
 */
using UnityEngine;

public class Würfel_Char_Controller : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;
    Rigidbody rbPlayer1;
    Rigidbody rbPlayer2;
    Rigidbody rbPlayer3;
    Rigidbody rbPlayer4;
    public float x;
    public float y;
    Vector3 forwardForce;
    Vector3 sidewaysForce;
    Vector3 newCenterOfMass;
    
    
    void Start()
    {
        rbPlayer1 = player1.GetComponent<Rigidbody>();
        rbPlayer2 = player2.GetComponent<Rigidbody>();
        rbPlayer3 = player3.GetComponent<Rigidbody>();
        rbPlayer4 = player4.GetComponent<Rigidbody>();


        // Applied as a velocity change scaled by Time.deltaTime in Update. At a 0.02 s frame a held
        // direction adds 0.03 units/s per frame, or 1.5 units/s each second.
        forwardForce = new Vector3 (0.0f, 0.0f, 1.5f);
        // Same size as forwardForce but along x, so holding both axes adds equal speed on each.
        sidewaysForce = new Vector3 (1.5f, 0.0f, 0.0f);
    }

    void Update()
    {    
        checkInputJoystick_1();
        checkInputJoystick_2();
        checkInputJoystick_3();
        checkInputJoystick_4();  

        // These are stored in public fields after the pads are handled; the movement above does
        // not depend on them.
        x = Input.GetAxis("X-Axis");
        y = Input.GetAxis("Y-Axis");
        
        
    }
    void checkInputJoystick_1()
    {
        // GetKeyDown is true only on the frame the button goes down, so one press logs once.
        if(Input.GetKeyDown(KeyCode.Joystick1Button0)) {
            Debug.Log("Push1");
        }
  
        // The comparison is exact: only a fully pressed reading of 1 or -1 moves the player. The
        // signs are inverted, so DPadX1 = 1 pushes toward -x and DPadY1 = 1 pushes toward -z. X
        // and Y are checked separately, so both can apply in one frame.
        if (Input.GetAxis("DPadX1") == 1) {
            rbPlayer1.AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        } 
        if (Input.GetAxis("DPadX1") == -1) {
            rbPlayer1.AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY1") == 1) {
            rbPlayer1.AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY1") == -1) {
            rbPlayer1.AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }  
        
    }
    void checkInputJoystick_2()
    {

        if(Input.GetKeyDown(KeyCode.Joystick2Button0)) {
            Debug.Log("Push2");
        }
        

        // Same mapping as joystick 1, using the DPadX2 and DPadY2 axes and rbPlayer2.
        if (Input.GetAxis("DPadX2") == 1) {
            rbPlayer2.AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        } 
        if (Input.GetAxis("DPadX2") == -1) {
            rbPlayer2.AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY2") == 1) {
            rbPlayer2.AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY2") == -1) {
            rbPlayer2.AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }  
    }
    void checkInputJoystick_3()
    {        
        if(Input.GetKeyDown(KeyCode.Joystick3Button0)) {
            Debug.Log("Psuh3");
        }
    
        // Same mapping as joystick 1, using the DPadX3 and DPadY3 axes and rbPlayer3.
        if (Input.GetAxis("DPadX3") == 1) {
            rbPlayer3.AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        } 
        if (Input.GetAxis("DPadX3") == -1) {
            rbPlayer3.AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY3") == 1) {
            rbPlayer3.AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY3") == -1) {
            rbPlayer3.AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }  
    }
    void checkInputJoystick_4()
    {
        if(Input.GetKeyDown(KeyCode.Joystick4Button0)) {
            Debug.Log("Push4");
        }
        // Same mapping as joystick 1, using the DPadX4 and DPadY4 axes and rbPlayer4.
        if (Input.GetAxis("DPadX4") == 1) {
            rbPlayer4.AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        } 
        if (Input.GetAxis("DPadX4") == -1) {
            rbPlayer4.AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY4") == 1) {
            rbPlayer4.AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY4") == -1) {
            rbPlayer4.AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }  
    }
}
