using UnityEngine;

public class blinkingLights : MonoBehaviour
{
    GameObject[] lights;
    private float lightsOnoff;
    private float timer;


    // Start is called before the first frame update
    void Start()
    {
        timer = 0f;
        //put all light objects in array
        lights = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            lights[i] = transform.GetChild(i).gameObject;
        }
        lightsOnoff = 0.25f;

        //at the beginning all lights out
        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;

        //wait until 0.25 seconds are gone
        if(timer >= lightsOnoff)
        {
            bool onoff; //helptoggle 
            int whichOne;

            //iterate over light array and toggle onoff
            for (int i = 0; i < lights.Length; i++)
            {
                whichOne = Random.Range(0, 2);

                //random toggle light
                if (whichOne == 0)
                {
                    onoff = true;
                }
                else
                {
                    onoff = false;
                }

                lights[i].SetActive(onoff);
            }
            // Resetting to 0 instead of subtracting drops any overshoot, so the period is at least
            // 0.25 s.
            timer = 0f;
        }

    }
}
