using UnityEngine;

public class WiestControl : MonoBehaviour
{
    private float timer=0f;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts seconds. At 1000 s "goWiest" is set and the count starts again.
        timer += Time.deltaTime;
        if(timer>=1000)
        {
            anim.SetBool("goWiest", true);
            timer = 0f;
        }
    }
}
