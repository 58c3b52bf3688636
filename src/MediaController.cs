/*
 * Moves up to four players' rigidbodies with their gamepad D-pads. The forces are set in Start,
 * and each frame Update polls one method per joystick. Each method pushes the rigidbody at its own
 * index with a velocity change scaled by frame time. Input is polled only while at least one of
 * two external game-finished flags is still false.
 */
using UnityEngine;

public class MediaController : MonoBehaviour
{
    /// <summary>
    /// This field initializer copies the array reference when the component is created. If
    /// SpawnPlayers.rb is later replaced by a new array, rbs keeps the old one.
    /// </summary>
    private Rigidbody[] rbs = SpawnPlayers.rb;
    private Vector3 forwardForce;
    private Vector3 sidewaysForce;
	// Start is called before the first frame update
	void Start()
    {
        // The forward push is 15 on the z axis and the sideways push is 15 on the x axis.
        forwardForce = new Vector3(0f, 0f, 15f);
        sidewaysForce = new Vector3(15f, 0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Input keeps being read until both flags are true.
        if (!mediaNightController.gameFinished || !firstMediaNightController.gameFinito)
        {
            checkInputJoystick_1();
            checkInputJoystick_2();
            checkInputJoystick_3();
            checkInputJoystick_4();
        }
    }

    /// <summary>
    /// Joystick 1 drives rbs[0]. DPadX moves it along z, and DPadY moves it along x, with positive
    /// Y giving negative x.
    /// </summary>
    void checkInputJoystick_1()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {

        }
        // The exact comparison means only full ±1 readings push. VelocityChange ignores mass, and
        // scaling by deltaTime adds about 15 units/s per second held, for example 15 × 1/60 = 0.25
        // per frame at 60 fps.
        if(Input.GetAxis("DPadX1") == 1f)
        {
            rbs[0].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadX1") == -1f)
        {
            rbs[0].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY1") == 1f)
        {
            rbs[0].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY1") == -1f)
        {
            rbs[0].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
    }

    /// <summary>
    /// Joystick 2 uses the same mapping as joystick 1 but drives rbs[1].
    /// </summary>
    void checkInputJoystick_2()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {

        }
        if (Input.GetAxis("DPadX2") == 1f)
        {
            rbs[1].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadX2") == -1f)
        {
            rbs[1].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY2") == 1f)
        {
            rbs[1].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY2") == -1f)
        {
            rbs[1].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
    }

    /// <summary>
    /// Joystick 3 drives rbs[2] with the axes swapped. DPadX moves it along x, and DPadY moves it
    /// along z, with positive Y giving positive z.
    /// </summary>
    void checkInputJoystick_3()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {

        }
        if (Input.GetAxis("DPadX3") == 1f)
        {
            rbs[2].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadX3") == -1f)
        {
            rbs[2].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY3") == 1f)
        {
            rbs[2].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY3") == -1f)
        {
            rbs[2].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
    }

    /// <summary>
    /// Joystick 4 uses the same mapping as joystick 3 but drives rbs[3].
    /// </summary>
    void checkInputJoystick_4()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {

        }
        if (Input.GetAxis("DPadX4") == 1f)
        {
            rbs[3].AddForce(sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadX4") == -1f)
        {
            rbs[3].AddForce(-sidewaysForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY4") == 1f)
        {
            rbs[3].AddForce(forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (Input.GetAxis("DPadY4") == -1f)
        {
            rbs[3].AddForce(-forwardForce * Time.deltaTime, ForceMode.VelocityChange);
        }
    }
}
