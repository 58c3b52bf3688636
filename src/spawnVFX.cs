/*
 * Spawns effect prefabs on a timer and pushes every object tagged VFX_Object along x, with a force
 * that grows over time. Every spawnRythm seconds it picks a location and a prefab, each different
 * from the previous pick. It instantiates them with a random rotation only once the VFXcontrol
 * found at Start reports countdownEnded. The picks are still recorded while the countdown runs.
 */
using UnityEngine;

public class spawnVFX : MonoBehaviour
{
    public GameObject[] spawnObjects;
    public Transform[] spawnLocations;
    private Vector3[] spawnLocationVectors;
    public float objectSpeed;
    private Vector3 assetSpeed;
    private float timer;
    private float timer2;
    

    public float getsFasterRythm = 3;
    public float spawnRythm = 1.5f;

    VFXcontrol controllerRandom;
    /// <summary>
    /// Because this starts at 1, index 1 cannot come up on the first draw. With four entries, draws
    /// 0, 1 and 2 map to 0, 2 and 3.
    /// </summary>
    int lastSpawnPosition = 1;
    int lastSpawnObject = 1;



    void Start()
    {
        controllerRandom = FindObjectOfType(typeof(VFXcontrol)) as VFXcontrol;

        spawnLocationVectors = new Vector3[spawnLocations.Length];
        for (int i = 0; i < spawnLocations.Length; i++)
        {
            // The positions are copied once here, so moving the location transforms later does not
            // change where objects spawn.
            spawnLocationVectors[i] = new Vector3(spawnLocations[i].position.x, spawnLocations[i].position.y, spawnLocations[i].position.z);
        }
        assetSpeed = new Vector3(objectSpeed, 0, 0);

    }

    void Update()
    {
        timer += Time.deltaTime;
        timer2 += Time.deltaTime;

        if (timer > spawnRythm)
        {
            // Draws one of the other Length - 1 indices with equal chance: a draw at or above the
            // last pick is moved up by one, so the last pick never repeats.
            int randomPositioner = UnityEngine.Random.Range(0, spawnLocations.Length - 1);
            if (randomPositioner >= lastSpawnPosition) {
                randomPositioner++;
            }
            // This is reached only with a single location, where the shifted draw of 0 wraps back
            // to that one index.
            if (randomPositioner >= spawnLocations.Length) {
                randomPositioner = 0;
            }
            
            

            int randomVFX = UnityEngine.Random.Range(0, spawnObjects.Length - 1);
            if (randomVFX >= lastSpawnObject) {
                randomVFX++;
            }
            if (randomVFX >= spawnObjects.Length) {
                randomVFX = 0;
            }

            lastSpawnObject = randomVFX;
            lastSpawnPosition = randomPositioner;
            timer = 0;

            Debug.Log(controllerRandom.countdownEnded);

            if (controllerRandom.countdownEnded)
            {
                Instantiate(spawnObjects[randomVFX],
                        spawnLocationVectors[randomPositioner],
                        transform.rotation * Quaternion.Euler(UnityEngine.Random.Range(0f, 180f), UnityEngine.Random.Range(0f, 180f), UnityEngine.Random.Range(0f, 180f)));
            }          
        }

        GameObject[] vfx = GameObject.FindGameObjectsWithTag("VFX_Object");
        for (int j = 0; j < vfx.Length; j++)
        {
            // Uses the default ForceMode.Force and is applied again each frame. Every VFX_Object
            // must carry a Rigidbody.
            vfx[j].GetComponent<Rigidbody>().AddForce(assetSpeed);

        }

        if (timer2 > getsFasterRythm)
        {
            // Speed rises by 0.7 per interval. With objectSpeed 2 and getsFasterRythm 3, it is 2.7
            // after about 3 s and 3.4 after about 6 s. Resetting timer2 to 0 drops any overshoot.
            objectSpeed += 0.7f;
            assetSpeed.x = objectSpeed;
            timer2 = 0;
        }

    }
}
