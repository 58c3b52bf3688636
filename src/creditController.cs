using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class creditController : MonoBehaviour
{
    Animation creditAnimation;
    public Animator FadePanelAnim;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Expected as an animation event, and only the message "EndReached" starts the shutdown.
    /// </summary>
    public void animationEnded(string message)
    {

        if(message.Equals("EndReached"))
            StartCoroutine(waitAfterEnd());
    }
    IEnumerator waitAfterEnd()
    {
        // A 4.4 s pause, then the fade starts, and 1.6 s later the game quits, 6 s after the end
        // in total.
        yield return new WaitForSeconds(4.4f);
        FadePanelAnim.SetBool("isReady", true);
        yield return new WaitForSeconds(1.6f);
        Debug.Log("BEENDE DA FUCKING SHIAAT");
        Application.Quit();
    }
}
