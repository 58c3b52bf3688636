/*
 * Tracks one player's progress through a row of UI mask images. Each mask drains as
 * playerButtonCount approaches control.hitsPerRow; when it is full, the count resets and the next
 * mask starts. After the last mask, the first player to find the game unfinished marks the
 * Minigame_Controller finished and registers as its winner.
 */
using UnityEngine;
using UnityEngine.UI;

public class Writing : MonoBehaviour
{

    private int index;
    public int winCounter;
    public float playerButtonCount; 
    private bool done;

    public int playerIndex;
    public Image[] masks;
    private Player_Control control;
    private Minigame_Controller controller;
    private GameManager manager;

    GameObject player1, player2, player3, player4;

    void Start()
    {
        control = FindObjectOfType<Player_Control>();
        controller = FindObjectOfType<Minigame_Controller>();
    }

    void Update()
    {
        if (done == false && controller.gameFinished == false)
        {

            // Example: with hitsPerRow 20 and 5 counted presses, fillAmount is (20 - 5) / 20 =
            // 0.75.
            masks[index].fillAmount = (control.hitsPerRow - playerButtonCount) / control.hitsPerRow;
            if (playerButtonCount >= control.hitsPerRow && index < masks.Length)
            {
                playerButtonCount = 0;
                
                NextMask();
            }

        }

         

        // Only the first player to finish still sees gameFinished as false, so later finishers
        // never call addWinner.
        if (done == true && controller.gameFinished == false)
        {
            controller.gameFinished = true;
            controller.addWinner(this.gameObject);
        }

        else if(done == true && controller.gameFinished == true)
        {
            if (player1 != null && this.gameObject != player1 && winCounter > player1.GetComponent<Writing>().winCounter)
            {
                Debug.Log("was passiert hier und vor allem wann?");
            }
            if (player2 != null && this.gameObject != player2 && winCounter > player2.GetComponent<Writing>().winCounter)
            {
                Debug.Log("ist was kaputt?");
            }
        }
    }

    void NextMask()
    {
        if(index < masks.Length-1)
        {
            index++;
        }

        else
        {
            
            done = true;

        }
    }
}
