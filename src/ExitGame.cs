/*
 * Quits the application when any of four joysticks holds its Start button (button 7) for more than
 * three seconds and then releases it. Each pad has its own flag and timer, and one of four
 * identical methods checks each pad in turn every frame. A shorter hold resets that pad's flag and
 * timer.
 */
using UnityEngine;
using FMODUnity;

public class ExitGame : MonoBehaviour
{
    /// <summary>
    /// True from a pad's Start press until a short release clears it. While it is true, the
    /// matching timer gains Time.deltaTime each frame.
    /// </summary>
    private bool timer1Start;
    private bool timer2Start;
    private bool timer3Start;
    private bool timer4Start;
    private float timer1;
    private float timer2;
    private float timer3;
    private float timer4;

    // Start is called before the first frame update
    void Start()
    {
        timer1Start = false;
        timer2Start = false;
        timer3Start = false;
        timer4Start = false;
        timer1 = 0;
        timer2 = 0;
        timer3 = 0;
        timer4 = 0;
    }

    // Update is called once per frame
    public void Update()
    {
            // All four checks run every frame, so each pad is tracked on its own and any one of
            // them can end the game.
            check1();
            check2();
            check3();
            check4();
    }

    public void check1()
    {
        // Counting comes before the press check, so the press frame itself adds nothing and
        // counting starts on the next frame.
        if (timer1Start)
            timer1 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick1Button7)) //JS1 Start Down
        {
            Debug.Log("Joystick 1 pushed start");
            timer1Start = true;
            Debug.Log("timer ist auf true");
        }
        
        if (Input.GetKeyUp(KeyCode.Joystick1Button7)) //JS1 Start Up
        {
            Debug.Log("Joystick 1 released start");
            // Example: held for 3.2 s, timer1 is about 3.2, so the game quits; held for 1.5 s, it
            // goes to the else branch and resets. The timer1Start test keeps a release with no
            // recorded press from doing anything.
            if (timer1 > 3f && timer1Start)
            {
                    Debug.Log("Beende Spiel");
                    Application.Quit();
            }
                
            else if (timer1 < 3f && timer1Start)
            {
            // Clearing both the flag and the time makes the next press start from zero.
            Debug.Log(timer1);
            timer1 = 0;
            timer1Start = false;
            Debug.Log("Timer wird auf 0 zurück gesetzt");
            }
        }
    }
    /// <summary>
    /// Works like check1, for joystick 2.
    /// </summary>
    public void check2()
    {
        if (timer2Start)
            timer2 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick2Button7)) //JS2 Start Down
        {
            Debug.Log("Joystick 2 pushed start");
            timer2Start = true;
            Debug.Log("timer ist auf true");
        }

        if (Input.GetKeyUp(KeyCode.Joystick2Button7)) //JS2 Start Up
        {
            Debug.Log("Joystick 2 released start");
            if (timer2 > 3f && timer2Start)
            {
                Debug.Log("Beende Spiel");
                Application.Quit();
            }

            else if (timer2 < 3f && timer2Start)
            {
                Debug.Log(timer2);
                timer2 = 0;
                timer2Start = false;
                Debug.Log("Timer wird auf 0 zurück gesetzt");
            }
        }
    }

    /// <summary>
    /// Works like check1, for joystick 3.
    /// </summary>
    public void check3()
    {
        if (timer3Start)
            timer3 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick3Button7)) //JS3 Start Down
        {
            Debug.Log("Joystick 3 pushed start");
            timer3Start = true;
            Debug.Log("timer ist auf true");
        }

        if (Input.GetKeyUp(KeyCode.Joystick3Button7)) //JS3 Start Up
        {
            Debug.Log("Joystick 3 released start");
            if (timer3 > 3f && timer3Start)
            {
                Debug.Log("Beende Spiel");
                Application.Quit();
            }

            else if (timer3 < 3f && timer3Start)
            {
                Debug.Log(timer3);
                timer3 = 0;
                timer3Start = false;
                Debug.Log("Timer wird auf 0 zurück gesetzt");
            }
        }
    }

    /// <summary>
    /// Works like check1, for joystick 4.
    /// </summary>
    public void check4()
    {
        if (timer4Start)
            timer4 += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick4Button7)) //JS4 Start Down
        {
            Debug.Log("Joystick 4 pushed start");
            timer4Start = true;
            Debug.Log("timer ist auf true");
        }

        if (Input.GetKeyUp(KeyCode.Joystick4Button7)) //JS4 Start Up
        {
            Debug.Log("Joystick 4 released start");
            if (timer4 > 3f && timer4Start)
            {
                Debug.Log("Beende Spiel");
                Application.Quit();
            }

            else if (timer4 < 3f && timer4Start)
            {
                Debug.Log(timer4);
                timer4 = 0;
                timer4Start = false;
                Debug.Log("Timer wird auf 0 zurück gesetzt");
            }
        }
    }
}
