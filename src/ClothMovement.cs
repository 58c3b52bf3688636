/*
 * Opens a pair of stage curtains and starts the music. Pressing button 2 on any of the four
 * joysticks sets both cloths moving and enables the crowd parameter trigger and curtain sounds,
 * and half a second later the MainSoundtrack emitter is enabled.
 */
using UnityEngine;
using FMODUnity;

public class ClothMovement : MonoBehaviour
{
    public float clothSpeed = 20f;
    public float xPositionToHold = 10f;
    /// <summary>
    /// Sign applied to both cloths' movement. Translate moves along each cloth's local x, while the
    /// stop checks read world x.
    /// </summary>
    public int direction;

    private bool cloth1isMoving;
    private bool cloth2isMoving;
    public GameObject cloth1;
    public GameObject cloth2;

    private float mainThemeStart;
    private bool startMainTheme;

    // Start is called before the first frame update
    void Start()
    {
        cloth1isMoving = false;
        cloth2isMoving = false;

        mainThemeStart = 0;
        startMainTheme = false;
    }

    // Update is called once per frame
    void Update()
    {
        mainThemeStart += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Joystick1Button2) || Input.GetKeyDown(KeyCode.Joystick2Button2) || Input.GetKeyDown(KeyCode.Joystick3Button2) || Input.GetKeyDown(KeyCode.Joystick4Button2))
        {
            cloth1isMoving = true;
            cloth2isMoving = true;
            GameObject.Find("CrowdSound").GetComponent<StudioGlobalParameterTrigger>().enabled = true;
            GameObject.Find("CurtainMoveL").GetComponent<StudioEventEmitter>().enabled = true;
            GameObject.Find("CurtainMoveR").GetComponent<StudioEventEmitter>().enabled = true;
            mainThemeStart = 0;
            startMainTheme = true;
        }

        // cloth1 stops once its world x reaches xPositionToHold or more, and cloth2 once its world
        // x falls to that value or below.
        if (cloth1isMoving)
        {
            cloth1.transform.Translate(clothSpeed * Time.deltaTime * direction, 0, 0);
            //-30 bei links
            if (cloth1.transform.position.x >= xPositionToHold)
            {
                cloth1isMoving = false;
            }
        }

        if (cloth2isMoving)
        {
            cloth2.transform.Translate(clothSpeed * Time.deltaTime * direction, 0, 0);
            //30 bei links
            if (cloth2.transform.position.x <= xPositionToHold)
            {
                cloth2isMoving = false;
            }
        }
        // startMainTheme is never cleared, so after 0.5 s the soundtrack emitter is enabled again
        // every frame.
        if (mainThemeStart >= 0.5f && startMainTheme)
        {
            GameObject.Find("MainSoundtrack").GetComponent<StudioEventEmitter>().enabled = true;
        }
    }
}
