using UnityEngine;
using FMODUnity;

public class testScript : MonoBehaviour
{
    private int currentTrain;

    public StudioGlobalParameterTrigger[] trains;

    // Start is called before the first frame update
    void Start()
    {
        currentTrain = 0;
        trains[0].enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame that trainReset is true enables the next trigger. trains needs one more entry
        // than the number of resets.
        if (trainMovement.trainReset == true)
        {
            currentTrain += 1;
            Debug.Log(currentTrain + " -> Zug");
            trains[currentTrain].enabled = true;
        }
    }
}
