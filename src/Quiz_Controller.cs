/*
 * Collects four players' quiz answers from joystick D-pads. Start marks which of four seats hold a
 * character, and Update keeps every seated character's Animator in its writing pose. After a
 * start-up delay, Update calls a seat's handler only while that player has no answer yet,
 * QuizGame.spelgereed is false and quiz.noPause is true. Each handler turns a full D-pad press
 * into an answer number and writes it, together with that player's Selected flag, into the
 * QuizGame found at startup.
 */
using UnityEngine;

public class Quiz_Controller : MonoBehaviour
{


    private QuizGame quiz;
    /// <summary>
    /// One flag per seat, indexed 0 to 3 to match the four joystick handlers; true means that
    /// seat's value in CharacterSelection.selectedCharacters was below 10.
    /// </summary>
    bool[] whosplayin;
    /// <summary>
    /// Seconds since this component began updating; it only grows, so the input delay happens once
    /// for this component's lifetime.
    /// </summary>
    private float startTimer = 0;
    private int startTimerInt;

    void Start()
    {
        GameObject.Find("GameBoardResetPara").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
        // All seats start false and the loop sets only those with a value under 10, so a value of
        // 10 or more keeps a seat out of input polling.
        whosplayin = new bool[4];

        // Cached once and read every frame by Update, so a QuizGame must be present in the scene.
        quiz = FindObjectOfType<QuizGame>();

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] < 10)
            {
                whosplayin[i] = true;
            }
        }


        for (int i = 0; i < whosplayin.Length; i++)
        {
            Debug.Log(whosplayin[i]);
        }




    }

    void Update()
    {
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {
            if (CharacterSelection.selectedCharacters[i] != 10)
            {


                // The character value indexes myCharactersTags, and the check against 10 keeps
                // that value away from 10; the object with that tag must exist and carry an
                // Animator.
                GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]).GetComponent<Animator>().SetBool("writing", true);


            }


        }

        startTimer += Time.deltaTime;
        // Truncation makes the countdown negative only once startTimer reaches 4: at 3.5 s it is 3
        // - 3 = 0, at 4.0 s it is -1, so input is ignored for the first four seconds.
        startTimerInt = 3 - (int)startTimer;

        if (startTimerInt < 0)
        {

            // Each seat is polled only until its Selected flag is set, so the first registered
            // press locks that player's answer; spelgereed being true or noPause being false stops
            // polling for every seat.
            if (quiz.player1Selected == false && whosplayin[0] == true && QuizGame.spelgereed == false && quiz.noPause == true)
            {

                checkInputJoystick_1();

            }

            if (quiz.player2Selected == false && whosplayin[1] == true && QuizGame.spelgereed == false && quiz.noPause == true)
            {
                checkInputJoystick_2();
            }

            if (quiz.player3Selected == false && whosplayin[2] == true && QuizGame.spelgereed == false && quiz.noPause == true)
            { 
                checkInputJoystick_3();
            }

            if (quiz.player4Selected == false && whosplayin[3] == true && QuizGame.spelgereed == false && quiz.noPause == true)
            { 
                checkInputJoystick_4();
            }
        }
    }










    /// <summary>
    /// Reads joystick 1 for seat 0 and is called from Update only while that player may still
    /// answer.
    /// </summary>
    void checkInputJoystick_1()
    {

        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            Debug.Log("Joystick 1");
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button2))
        {
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button9))
        {
        }

        // GetAxis must equal exactly 1 or -1, so only a fully pressed D-pad counts. The checks run
        // in order and each overwrites the previous one, so a diagonal press ends with the Y axis
        // answer. X+1 gives 2, X-1 gives 4, Y+1 gives 1 and Y-1 gives 3.
        if (Input.GetAxis("DPadX1") == 1)
        {
            //A

            quiz.GetComponent<QuizGame>().player1Selection = 2; quiz.GetComponent<QuizGame>().player1Selected = true;


        }
        if (Input.GetAxis("DPadX1") == -1)
        {
            //C

            quiz.GetComponent<QuizGame>().player1Selection = 4; quiz.GetComponent<QuizGame>().player1Selected = true;


        }
        if (Input.GetAxis("DPadY1") == 1)
        {
            //B

            quiz.GetComponent<QuizGame>().player1Selection = 1; quiz.GetComponent<QuizGame>().player1Selected = true;

        }
        if (Input.GetAxis("DPadY1") == -1)
        {
            //D

            quiz.GetComponent<QuizGame>().player1Selection = 3; quiz.GetComponent<QuizGame>().player1Selected = true;


        }



    }






    /// <summary>
    /// Same mapping and order as player 1, reading DPadX2 and DPadY2 and writing player2Selection
    /// and player2Selected.
    /// </summary>
    void checkInputJoystick_2()
    {

        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
        }

        if (Input.GetKeyDown(KeyCode.Joystick2Button2))
        {
        }

        if (Input.GetKeyDown(KeyCode.Joystick2Button9))
        {
        }

        if (Input.GetAxis("DPadX2") == 1)
        {
            //A

            quiz.GetComponent<QuizGame>().player2Selection = 2; quiz.GetComponent<QuizGame>().player2Selected = true;


        }
        if (Input.GetAxis("DPadX2") == -1)
        {
            //C

            quiz.GetComponent<QuizGame>().player2Selection = 4; quiz.GetComponent<QuizGame>().player2Selected = true;


        }
        if (Input.GetAxis("DPadY2") == 1)
        {
            //B

            quiz.GetComponent<QuizGame>().player2Selection = 1; quiz.GetComponent<QuizGame>().player2Selected = true;

        }
        if (Input.GetAxis("DPadY2") == -1)
        {
            //D

            quiz.GetComponent<QuizGame>().player2Selection = 3; quiz.GetComponent<QuizGame>().player2Selected = true;


        }



    }




    /// <summary>
    /// Same mapping and order as player 1, reading DPadX3 and DPadY3 and writing player3Selection
    /// and player3Selected.
    /// </summary>
    void checkInputJoystick_3()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button2))
        {

        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button9))
        {
        }

        if (Input.GetAxis("DPadX3") == 1)
        {
            //A

            quiz.GetComponent<QuizGame>().player3Selection = 2; quiz.GetComponent<QuizGame>().player3Selected = true;


        }
        if (Input.GetAxis("DPadX3") == -1)
        {
            //C

            quiz.GetComponent<QuizGame>().player3Selection = 4; quiz.GetComponent<QuizGame>().player3Selected = true;


        }
        if (Input.GetAxis("DPadY3") == 1)
        {
            //B

            quiz.GetComponent<QuizGame>().player3Selection = 1; quiz.GetComponent<QuizGame>().player3Selected = true;

        }
        if (Input.GetAxis("DPadY3") == -1)
        {
            //D

            quiz.GetComponent<QuizGame>().player3Selection = 3; quiz.GetComponent<QuizGame>().player3Selected = true;


        }



    }



    /// <summary>
    /// Same mapping and order as player 1, reading DPadX4 and DPadY4 and writing player4Selection
    /// and player4Selected.
    /// </summary>
    void checkInputJoystick_4()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            Debug.Log("Joystick 4");
        }

        if (Input.GetKeyDown(KeyCode.Joystick4Button2))
        {
        }

        if (Input.GetKeyDown(KeyCode.Joystick4Button9))
        {
        }

        if (Input.GetAxis("DPadX4") == 1)
        {
            //A

            quiz.GetComponent<QuizGame>().player4Selection = 2; quiz.GetComponent<QuizGame>().player4Selected = true;



        }
        if (Input.GetAxis("DPadX4") == -1)
        {
            //C
            quiz.GetComponent<QuizGame>().player4Selection = 4; quiz.GetComponent<QuizGame>().player4Selected = true;


        }
        if (Input.GetAxis("DPadY4") == 1)
        {
            //B

            quiz.GetComponent<QuizGame>().player4Selection = 1; quiz.GetComponent<QuizGame>().player4Selected = true;

        }
        if (Input.GetAxis("DPadY4") == -1)
        {
            //D

            quiz.GetComponent<QuizGame>().player4Selection = 3; quiz.GetComponent<QuizGame>().player4Selected = true;


        }



    }



}
