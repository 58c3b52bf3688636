using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    float timer;
    int d;
    int hours, minutes, seconds, hundreths;
    private Text recordText;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Text component on this same object.
        recordText = this.gameObject.GetComponent<Text>();
        timer = 0;
        
    }

    // Update is called once per frame
    void Update()
    {

        timer = timer + Time.deltaTime;
        // Counts in hundredths. For example, 3725.5 s gives d = 372550, which displays as
        // 01:02:05:50.
        d = (int)(timer * 100.0f);
        hours = d / (100*3600);
        minutes = (d / (100 * 60)) % 60;
        seconds = (d % (100 * 60)) / 100;
        hundreths = d % 100;
        recordText.text = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", hours, minutes, seconds, hundreths);

    }
}
