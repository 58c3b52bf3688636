/*
 * Character-select preview for one controller: seven character objects are kept in a fixed order,
 * and whichever character's MeshRenderer is enabled is the one shown. Start fills possiblePlayers
 * and picks the starting index; Update then calls only the checkInputJoystick method matching
 * whichcontroller, and only while that controller's selected flag is false. Each A press advances
 * selectedPlayer by one, hiding the previous character and showing the next, and wraps from the
 * seventh back to the first. On controller 1, holding the D-pad left jumps straight to vfxler.
 */
using UnityEngine;

public class Menu_Control : MonoBehaviour
{
    public GameObject filmer;
    public GameObject caler;
    public GameObject imler;
    public GameObject emler;
    public GameObject tvler;
    public GameObject vfxler;
    public GameObject toner;

    public MeshRenderer rendererFilmer;
    public MeshRenderer rendererCAler;
    public MeshRenderer rendererIMler;
    public MeshRenderer rendererEMler;
    public MeshRenderer rendererTVler;
    public MeshRenderer rendererVFXler;
    public MeshRenderer rendererToner;

    /// <summary>
    /// Index order 0 filmer through 6 toner is what selectedPlayer counts in; the A-button chains
    /// toggle the same order through the named fields, so both must stay in step.
    /// </summary>
    private GameObject[] possiblePlayers;
    private MeshRenderer[] possiblePlayersRenderer;

    /// <summary>
    /// Index into possiblePlayers of the character currently shown for this controller, kept
    /// between 0 and 6 by the wrap in the A-button handlers.
    /// </summary>
    private int selectedPlayer;
    /// <summary>
    /// Set in the Inspector; values 0 to 3 choose which joystick handler runs, and Start also uses
    /// it as an index into possiblePlayers, so a value above 6 throws there.
    /// </summary>
    public int whichcontroller;

    /// <summary>
    /// Each flag gates one handler in Update; while it is true that controller's input is ignored.
    /// </summary>
    private bool player1Selected = false;
    private bool player2Selected = false;
    private bool player3Selected = false;
    private bool player4Selected = false;

    private bool gedrueckt = false;

    private Menu_Control menu;

    // Start is called before the first frame update
    void Start()
    {
        possiblePlayers = new GameObject[7];
        possiblePlayers[0] = filmer; 
        possiblePlayers[1] = caler;
        possiblePlayers[2] = imler;
        possiblePlayers[3] = emler;
        possiblePlayers[4] = tvler;
        possiblePlayers[5] = vfxler;
        possiblePlayers[6] = toner;

        // These calls overwrite whatever renderers were assigned in the Inspector, so each field
        // ends up holding its own character's MeshRenderer; the handlers below fetch the renderer
        // again with GetComponent instead of using these fields.
        rendererFilmer = filmer.GetComponent<MeshRenderer>();
        rendererCAler = caler.GetComponent<MeshRenderer>();
        rendererIMler = imler.GetComponent<MeshRenderer>();
        rendererEMler = emler.GetComponent<MeshRenderer>();
        rendererVFXler = vfxler.GetComponent<MeshRenderer>();
        rendererTVler = tvler.GetComponent<MeshRenderer>();
        rendererToner = toner.GetComponent<MeshRenderer>();

        // Zu Beginn wird nur die Figur eingeschaltet, bei der selectedPlayer unten startet
        // (whichcontroller 1 zeigt caler). Die anderen behalten ihren Zustand aus der Szene.
        possiblePlayers[whichcontroller].GetComponent<MeshRenderer>().enabled = true;
        possiblePlayersRenderer = new MeshRenderer[7];
        //Falls die Controller eingesteckten in einer verschiedenen Reihenfolge sind, das wird üderprüft.
        if (whichcontroller == 0)
        {
            
            // selectedPlayer matches the character made visible above, so the first A press hides
            // that one; for whichcontroller values 4 to 6 none of these branches run and
            // selectedPlayer keeps its default 0.
            selectedPlayer = 0;
        }
        if (whichcontroller == 1)
        {
            
            selectedPlayer = 1;
        }
        if (whichcontroller == 2)
        {
            selectedPlayer = 2;
        }
        if (whichcontroller == 3)
        {
            selectedPlayer = 3;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each condition tests a different whichcontroller value, so an instance reads at most one
        // controller.
        if (!player1Selected && whichcontroller == 0)
        {
            checkInputJoystick_1();
        }

        if (!player2Selected && whichcontroller == 1)
        {
            checkInputJoystick_2();
        }

        if (!player3Selected && whichcontroller == 2)
        {
            checkInputJoystick_3();
        }

        if (!player4Selected && whichcontroller == 3)
        {
            checkInputJoystick_4();
        }
    }

    private void checkInputJoystick_1()
    {


        // GetKeyDown fires only on the frame the button goes down, so holding A advances by a
        // single character.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0)) //A-Button
        {
            Debug.Log("Joystick 1");
            
            // Increment first, then the branch for the new value hides its predecessor and shows
            // it; the branches are separate ifs, but only the last one changes selectedPlayer, so
            // exactly one of them runs.
            selectedPlayer++;
            if (selectedPlayer == 1)
            {
                caler.GetComponent<MeshRenderer>().enabled = true;
                filmer.GetComponent<MeshRenderer>().enabled = false;
            }
            if (selectedPlayer == 2)
            {
                caler.GetComponent<MeshRenderer>().enabled = false;
                imler.GetComponent<MeshRenderer>().enabled = true;
            }
            if (selectedPlayer == 3)
            {
                imler.GetComponent<MeshRenderer>().enabled = false;
                emler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 4)
            {
                emler.GetComponent<MeshRenderer>().enabled = false;
                tvler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 5)
            {
                tvler.GetComponent<MeshRenderer>().enabled = false;
                vfxler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 6)
            {
                vfxler.GetComponent<MeshRenderer>().enabled = false;
                toner.GetComponent<MeshRenderer>().enabled = true; ;
            }
            // Wrap case, traced: at 6 with toner shown, a press makes 7, which resets to 0, shows
            // filmer and hides toner.
            if (selectedPlayer > 6)
            {
                selectedPlayer = 0;
                filmer.GetComponent<MeshRenderer>().enabled = true;
                toner.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        
        if (Input.GetKeyDown(KeyCode.Joystick1Button2)) //X-Button
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button9)) //START-Button
        {

        }

        // GetAxis must equal exactly 1, so only full deflection to the right triggers the log, and
        // it repeats every frame the pad is held.
        if (Input.GetAxis("DPadX1") == 1)
        {
            Debug.Log("Hallo ich bim die rechte X Achse 1");
        }
        // Solange das D-Pad links gehalten wird, wird die gezeigte Figur versteckt und vfxler
        // gezeigt; selectedPlayer springt auf vfxler.
        if (Input.GetAxis("DPadX1") == -1)
        {
            // Hides whatever is shown through the array rather than a named field, so this works
            // from any index; it runs every frame the pad is held, and at 5 it hides then re-shows
            // vfxler in the same frame.
            possiblePlayers[selectedPlayer].GetComponent<MeshRenderer>().enabled = false;
            // The next A press then continues from 5, so it hides vfxler and shows toner.
            selectedPlayer = 5;
            vfxler.GetComponent<MeshRenderer>().enabled = true; ;
        }

        if (Input.GetAxis("DPadY1") == 1)
        {

        }
        if (Input.GetAxis("DPadY1") == -1)
        {

        }
    }

    private void checkInputJoystick_2()
    {


        // Same A-button cycle as controller 1, read from joystick 2; this handler has no D-pad
        // action.
        if (Input.GetKeyDown(KeyCode.Joystick2Button0)) //A-Button
        {
            Debug.Log("Joystick 2");
            

            // Traced from the start with whichcontroller 1: selectedPlayer is 1 with caler shown,
            // so the first press gives 2, hiding caler and showing imler.
            selectedPlayer++;
            if (selectedPlayer == 1)
            {
                caler.GetComponent<MeshRenderer>().enabled = true;
                filmer.GetComponent<MeshRenderer>().enabled = false;
            }
            if (selectedPlayer == 2)
            {
                caler.GetComponent<MeshRenderer>().enabled = false;
                imler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 3)
            {
                imler.GetComponent<MeshRenderer>().enabled = false;
                emler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 4)
            {
                emler.GetComponent<MeshRenderer>().enabled = false;
                tvler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 5)
            {
                tvler.GetComponent<MeshRenderer>().enabled = false;
                vfxler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 6)
            {
                vfxler.GetComponent<MeshRenderer>().enabled = false;
                toner.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer > 6)
            {
                selectedPlayer = 0;
                filmer.GetComponent<MeshRenderer>().enabled = true;
                toner.GetComponent<MeshRenderer>().enabled = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick2Button2)) //X-Button
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick2Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX2") == 1)
        {

        }
        if (Input.GetAxis("DPadX2") == -1)
        {

        }

        if (Input.GetAxis("DPadY2") == 1)
        {

        }
        if (Input.GetAxis("DPadY2") == -1)
        {

        }

    }

    private void checkInputJoystick_3()
    {
        // Joystick 3 runs the same cycle, without the debug log the other handlers write.
        if (Input.GetKeyDown(KeyCode.Joystick3Button0)) //A-Button 
        {
            
            selectedPlayer++;
            if (selectedPlayer == 1)
            {
                caler.GetComponent<MeshRenderer>().enabled = true;
                filmer.GetComponent<MeshRenderer>().enabled = false;
            }
            if (selectedPlayer == 2)
            {
                caler.GetComponent<MeshRenderer>().enabled = false;
                imler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 3)
            {
                imler.GetComponent<MeshRenderer>().enabled = false;
                emler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 4)
            {
                emler.GetComponent<MeshRenderer>().enabled = false;
                tvler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 5)
            {
                tvler.GetComponent<MeshRenderer>().enabled = false;
                vfxler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 6)
            {
                vfxler.GetComponent<MeshRenderer>().enabled = false;
                toner.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer > 6)
            {
                selectedPlayer = 0;
                filmer.GetComponent<MeshRenderer>().enabled = true;
                toner.GetComponent<MeshRenderer>().enabled = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button2)) //X-Button
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX3") == 1)
        {

        }
        if (Input.GetAxis("DPadX3") == -1)
        {

        }

        if (Input.GetAxis("DPadY3") == 1)
        {

        }
        if (Input.GetAxis("DPadY3") == -1)
        { 

        }
    }

    private void checkInputJoystick_4()
    {
        


        // Joystick 4 runs the same cycle; starting at index 3, its first press hides emler and
        // shows tvler.
        if (Input.GetKeyDown(KeyCode.Joystick4Button0)) //A-Button
        {
            Debug.Log("Joystick 4");

            
            selectedPlayer++;
            if (selectedPlayer == 1)
            {
                caler.GetComponent<MeshRenderer>().enabled = true;
                filmer.GetComponent<MeshRenderer>().enabled = false;
            }
            if (selectedPlayer == 2)
            {
                caler.GetComponent<MeshRenderer>().enabled = false;
                imler.GetComponent<MeshRenderer>().enabled = true;
            }
            if (selectedPlayer == 3)
            {
                imler.GetComponent<MeshRenderer>().enabled = false;
                emler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 4)
            {
                emler.GetComponent<MeshRenderer>().enabled = false;
                tvler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 5)
            {
                tvler.GetComponent<MeshRenderer>().enabled = false;
                vfxler.GetComponent<MeshRenderer>().enabled = true; ;
            }
            if (selectedPlayer == 6)
            {
                vfxler.GetComponent<MeshRenderer>().enabled = false;
                toner.GetComponent<MeshRenderer>().enabled = true; ;
            }
            // The seven-character range is written into these checks, so adding a character means
            // extending each of the four chains as well as possiblePlayers.
            if (selectedPlayer > 6)
            {
                selectedPlayer = 0;
                filmer.GetComponent<MeshRenderer>().enabled = true;
                toner.GetComponent<MeshRenderer>().enabled = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick4Button2)) //X-Button
        {

        }
        if (Input.GetKeyDown(KeyCode.Joystick4Button9)) //START-Button
        {

        }

        if (Input.GetAxis("DPadX4") == 1)
        {

        }
        if (Input.GetAxis("DPadX4") == -1)
        {

        }

        if (Input.GetAxis("DPadY4") == 1)
        {

        }
        if (Input.GetAxis("DPadY4") == -1)
        {

        }
    }


}
