/*
 * Spawns a copy of the WoodFall prefab from Resources at this object's position on every
 * collision. Nothing here destroys the copies.
 */
using UnityEngine;

public class fallingColissionSound : MonoBehaviour
{
    GameObject woodFall;

    // Start is called before the first frame update
    void Start()
    {
        woodFall = Resources.Load<GameObject>("Sounds/WoodFall");
        // Needs a StudioEventEmitter on this object. Otherwise GetComponent returns null and this
        // log line throws.
        Debug.Log("Unser Sound Dings ist: " + GetComponent<FMODUnity.StudioEventEmitter>().enabled);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Wir spielen den Bummmm SOnd");

        Vector3 spawnPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        Instantiate(woodFall, spawnPosition, Quaternion.identity);
        Debug.Log("Bumm sound aus");
    }
}
