using UnityEngine;
using UnityEngine.UI;

public class DotScript : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Visible in the first second, hidden in the second, then restarted, giving a 2 s blink.
        if(timer > 1f)
        {
            GetComponent<Image>().enabled = false;
            if(timer > 2f)
            {
                GetComponent<Image>().enabled = true;
                timer = 0f;
            }

        }
    }
}
