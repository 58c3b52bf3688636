/*
 * Drops one of up to five objects when anything enters this trigger, if the controller found at
 * start allows it. whichTrigger, from 1 to 5, picks the object in fallingObjects and the flag in
 * triggerRunterfallDarfArray, both at index whichTrigger minus 1. Other values do nothing.
 */
using UnityEngine;

public class fallingOnTrigger : MonoBehaviour
{
    public int whichTrigger;
    public GameObject[] fallingObjects;
    mediaNightController controllerSkript;

    // Start is called before the first frame update
    void Start()
    {
        // The controller's flags are read again at each entry, so changes it makes later still
        // apply.
        controllerSkript = FindObjectOfType<mediaNightController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any collider counts, since there is no tag check here. The chosen object gets a new
    /// Rigidbody, a downward push of 2000 and a mass of 500. Example: whichTrigger 3 uses
    /// fallingObjects[2] and flag [2].
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(whichTrigger == 1 && controllerSkript.triggerRunterfallDarfArray[0])
        {
            fallingObjects[0].AddComponent<Rigidbody>();
            fallingObjects[0].GetComponent<Rigidbody>().AddForce(0f, -2000f, 0f);
            fallingObjects[0].GetComponent<Rigidbody>().mass = 500;
        }
        if (whichTrigger == 2 && controllerSkript.triggerRunterfallDarfArray[1])
        {
            fallingObjects[1].AddComponent<Rigidbody>();
            fallingObjects[1].GetComponent<Rigidbody>().AddForce(0f, -2000f, 0f);
            fallingObjects[1].GetComponent<Rigidbody>().mass = 500;
        }
        if (whichTrigger == 3 && controllerSkript.triggerRunterfallDarfArray[2])
        {
            fallingObjects[2].AddComponent<Rigidbody>();
            fallingObjects[2].GetComponent<Rigidbody>().AddForce(0f, -2000f, 0f);
            fallingObjects[2].GetComponent<Rigidbody>().mass = 500;
        }
        if (whichTrigger == 4 && controllerSkript.triggerRunterfallDarfArray[3])
        {
            fallingObjects[3].AddComponent<Rigidbody>();
            fallingObjects[3].GetComponent<Rigidbody>().AddForce(0f, -2000f, 0f);
            fallingObjects[3].GetComponent<Rigidbody>().mass = 500;
        }
        if (whichTrigger == 5 && controllerSkript.triggerRunterfallDarfArray[4])
        {
            fallingObjects[4].AddComponent<Rigidbody>();
            fallingObjects[4].GetComponent<Rigidbody>().AddForce(0f, -2000f, 0f);
            fallingObjects[4].GetComponent<Rigidbody>().mass = 500;
        }
    }
}
