/*
 * After a three-second start delay, moves this train along its local y axis in timed rounds. Each
 * round it waits timeTillStart, drives until timeTillReset, then jumps back to its start position,
 * slows by trainSpeedSlowerPerRound and adds one second to the next round. Trains not tagged
 * TrainBack also update the shared trainReset flag, the trains-left text and
 * trainPlayer.trainsLeftForNextLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class trainMovement : MonoBehaviour
{

    /// <summary>
    /// Because this flag is static, every instance shares it. Trains not tagged TrainBack clear it
    /// on each running frame and set it on the frame they reset.
    /// </summary>
    public static bool trainReset = false;



    public float trainSpeed = 10.0f;
    public float trainSpeedSlowerPerRound = 2.0f;

    public float timeTillStart = 3.0f;

    public float timeTillReset = 6.0f;

    public int howManyTrains = 5;


    private float currentXback, currentYback, currentZback;
    private float currentXfront, currentYfront, currentZfront;

    private float timer;
    private int trainCounter;

    public Text trainsLeft;

    Vector3 trainPositionBack;

    Vector3 trainPositionFront;

    Vector3 player1Pos, player2Pos, player3Pos, player4Pos;

    

    float startTimer;
    int startTimerInt;

    void Start()
    {

        // The start position is captured once here, and every round returns the train to it.
        currentXback = transform.position.x;
        currentYback = transform.position.y;
        currentZback = transform.position.z;

        trainPositionBack = new Vector3(currentXback, currentYback, currentZback);

        trainPositionFront = new Vector3(currentXfront, currentYfront, currentZfront);


    }

    // Update is called once per frame
    void Update()
    {

        startTimer += Time.deltaTime;
        startTimerInt = 3 - ((int)startTimer);


        if (startTimerInt < 0)
        {
            // Once howManyTrains rounds are done, timer is zeroed every frame, so it never passes
            // timeTillStart and the train stays put.
            if (trainCounter == howManyTrains)
            {
                timer = 0;
            }

            timer += Time.deltaTime;
            if (gameObject.tag != "TrainBack")
            {
                trainReset = false;

            }

            if (timer > timeTillStart)
            {
                transform.Translate(0, trainSpeed * Time.deltaTime, 0);

                if (timer > timeTillReset)
                {
                    transform.position = trainPositionBack;
                    trainCounter++;
                    timer = 0;
                    if (gameObject.tag != "TrainBack")
                    {
                        trainReset = true;
                        Debug.Log("Trainreset jetzt true");
                        // Shows the rounds still to come, for example 4 after the first reset with
                        // howManyTrains at 5.
                        trainsLeft.text = (howManyTrains - trainCounter).ToString();
                        trainPlayer.trainsLeftForNextLevel = trainCounter;
                        Debug.Log("Wir sind im Schleifending und unser Zug ist: " + gameObject.tag);
                    }
                    // Example with the defaults: the rounds run at speeds 10, 8, 6, 4 and 2, with
                    // reset times of 6, 7, 8, 9 and 10 seconds.
                    trainSpeed -= trainSpeedSlowerPerRound;
                    timeTillReset += 1;

                }
            }
        }



    }
}
