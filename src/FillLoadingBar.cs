/*
 * Fills a loading bar from Button 0 presses on joysticks 1 to 4, plus a slow automatic tick. Once
 * the bar is full it sets the animator's isReady flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillLoadingBar : MonoBehaviour
{

    private float clicked;
    private int timer;
    public Image loadingBar;
    public Animator anim;
    public float clicksToFill = 20f;
    public int maxTimer = 100;

    // Start is called before the first frame update
    void Start()
    {
        // The target scales with the player count: with 3 players, 20 becomes 60. With no players
        // it stays 20.
        if(GameManager.player.Count != 0)
        {
            clicksToFill *= GameManager.player.Count;
        }
        else
        {
            clicksToFill = 20;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames, not seconds, so the free click every maxTimer frames comes sooner at
        // higher frame rates.
        timer++;
        if(timer >= maxTimer)
        {
            clicked++;
            timer = 0;
        }
        if(Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            clicked++;
        }
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            clicked++;
        }
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            clicked++;
        }
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            clicked++;
        }
        loadingBar.fillAmount = clicked / clicksToFill;
        if(clicked >= clicksToFill)
        {
            anim.SetBool("isReady", true);
        }
    }
}
