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
        // Ein Linksklick setzt den Finish-Parameter der in Start erzeugten Instanz auf 1 und startet sie.
        BewerbungFinished.setParameterByName("Clockwork_FinishPARA", 1);
        BewerbungFinished.start();
            Debug.Log("Completed");
        }
    }

    // Die Instanz lebt nativ weiter, bis sie gestoppt und freigegeben wird.
    void OnDestroy()
    {
        BewerbungFinished.stop(FMOD.Studio.STOP_MODE.ALLOW_FADEOUT);
        BewerbungFinished.release();
    }
}
