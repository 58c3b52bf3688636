/*
 * Runs the per-question countdown shown in the time Text and switches FMOD sound triggers around
 * it. After the same four-second start delay as the input controller, Update counts counter up and
 * shows timePerRound minus counter while questions remain. It sets QuizGame.timeIsUp when the
 * shown value reaches 0 and restarts the count two seconds past zero. During the first second of
 * each count it enables the Sound emitter and the Standard trigger and disables AllWrong.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;

//========================================== 
// Dette Script håndtere aktiveringen af sounden samt start og slut tidspunktet for quizzen
//========================================== 


public class Quiz_Timer : MonoBehaviour
{

    public float timePerRound = 10f;
    float counter = 0f;
    public Text time;
    QuizGame quizgame;
    /// <summary>
    /// timePerRound minus counter; it keeps falling below zero so the reset further down can wait
    /// two extra seconds.
    /// </summary>
    float actualTime;
    bool inCoroutine;
    float startTimer = 0;
    int startTimerInt;

    FMODUnity.StudioEventEmitter quizSound;
    public FMODUnity.StudioGlobalParameterTrigger quizzEnd;

    void Start()
    {


        quizSound = GameObject.Find("Sound").GetComponent<FMODUnity.StudioEventEmitter>();
        // Replaces whatever trigger was assigned to quizzEnd in the Inspector with the one on the
        // EndSound object.
        quizzEnd = GameObject.Find("EndSound").GetComponent<FMODUnity.StudioGlobalParameterTrigger>();

        quizgame = FindObjectOfType<QuizGame>();

        // Sound and EndSound start disabled; Update later re-enables only Sound.
        GameObject.Find("Sound").GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
        GameObject.Find("EndSound").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;

        




    }

    void Update()
    {
        startTimer += Time.deltaTime;
        startTimerInt = 3 - (int)startTimer;

        if (startTimerInt < 0)
        {
            counter += Time.deltaTime;
            // When questionsAsked equals questionsPerRound + 1 both blocks run and the cleared
            // text wins; beyond that, actualTime is no longer updated.
            if (quizgame.questionsAsked <= quizgame.questionsPerRound + 1)
            {
                actualTime = timePerRound - counter;
                time.text = string.Empty + (int)actualTime;
            }
            if (quizgame.questionsAsked >= quizgame.questionsPerRound + 1)
            {
                time.text = string.Empty;
            }
            // In der ersten Sekunde jeder Runde (bei 10 s Rundenzeit zeigt der Timer 9)
            if ((int)actualTime == (int)timePerRound - 1)
            {
                GameObject.Find("Sound").GetComponent<FMODUnity.StudioEventEmitter>().enabled = true;
                GameObject.Find("AllWrong").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = false;
                GameObject.Find("Standard").GetComponent<FMODUnity.StudioGlobalParameterTrigger>().enabled = true;
            }

            // With timePerRound 10 the display runs 9 down to 1, then from counter just over 9 the
            // text is blank and timeIsUp is set.
            if ((int)actualTime <= 0)
            {
                time.text = string.Empty;
                if (QuizGame.timeIsUp == false)
                {
                    QuizGame.timeIsUp = true;
                }

                // The cast truncates toward zero, so -1.9 still gives -1; the reset comes once
                // actualTime reaches -2.0, which is counter 12 in a 10 s round.
                if ((int)actualTime <= -2)
                {
                    counter = 0f;
                }
            }
        }
    }

    IEnumerator Wait()
    {
        inCoroutine = true;
        yield return new WaitForSeconds(5f);
        inCoroutine = false;
    }
}
