using UnityEngine;
using FMODUnity;
using FMOD.Studio;

public class bewerbungsSound : MonoBehaviour
{
    FMOD.Studio.EventInstance BewerbungFinished;

    // Start is called before the first frame update
    void Start()
    {
        BewerbungFinished = RuntimeManager.CreateInstance("event:/LVL_Bewerbung/Clockwork_Theme/Clockwork_Clocks2D");
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            Debug.Log("Mouse Pressed");
        // A left mouse click sets the finish parameter to 1 on the instance created in Start.
        BewerbungFinished.setParameterByName("Clockwork_FinishPARA", 1);
            Debug.Log("Completed");
        }
    }
}
