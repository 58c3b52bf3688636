/*
 * Every spawnRythm seconds this picks a spawn location and an effect prefab, each different from
 * the previous pick. It instantiates the prefab with a random rotation only once the
 * VFX_Control_Story found at Start reports countdownEnded. Every frame it pushes all objects
 * tagged VFX_Object along x by assetSpeed, whose x grows by 0.7 every getsFasterRythm seconds.
 */
using UnityEngine;

public class spawnVFX_Story : MonoBehaviour
{
    public GameObject[] spawnObjects;
    public Transform[] spawnLocations;
    private Vector3[] spawnLocationVectors;
    public float objectSpeed;
    private Vector3 assetSpeed;
    private float timer;
    private float timer2;
    VFX_Control_Story controller;

    public float getsFasterRythm = 3f;
    public float spawnRythm = 1.5f;

    /// <summary>
    /// Because these start at 1, index 1 is barred on the first draw. With four entries, draws 0, 1
    /// and 2 map to 0, 2 and 3.
    /// </summary>
    int lastSpawnPosition = 1;
    int lastSpawnObject = 1;

    void Start()
    {
        controller = FindObjectOfType(typeof(VFX_Control_Story)) as VFX_Control_Story;

        // Jeder Spawnpunkt wird kopiert, keiner bleibt im Ursprung.
        spawnLocationVectors = new Vector3[spawnLocations.Length];
        for (int i = 0; i < spawnLocations.Length; i++)
        {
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
            // Gezogen wird einer der Length - 1 anderen Indizes, jeder gleich oft: ab dem letzten
            // wird um eins weitergeschoben, so kommt derselbe Index nie zweimal nacheinander.
            int randomPositioner = UnityEngine.Random.Range(0, spawnLocations.Length - 1);
            if (randomPositioner >= lastSpawnPosition) {
                randomPositioner++;
            }
            // This is reached only with a single location: after that index was used, the shifted
            // draw goes past the end and wraps back to 0.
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

            Debug.Log(controller.countdownEnded);

            if (controller.countdownEnded)
            {
                Instantiate(spawnObjects[randomVFX],
                        spawnLocationVectors[randomPositioner],
                        transform.rotation * Quaternion.Euler(UnityEngine.Random.Range(0f, 180f), UnityEngine.Random.Range(0f, 180f), UnityEngine.Random.Range(0f, 180f)));
            }

            // These are recorded even when nothing was spawned, so the no-repeat rule also holds
            // across the countdown.
            lastSpawnObject = randomVFX;
            lastSpawnPosition = randomPositioner;
            timer = 0;
            

            
        }

        GameObject[] vfx = GameObject.FindGameObjectsWithTag("VFX_Object");
        for (int j = 0; j < vfx.Length; j++)
        {
            // Uses the default ForceMode.Force, applied to each tagged object each frame. Every
            // VFX_Object needs a Rigidbody.
            vfx[j].GetComponent<Rigidbody>().AddForce(assetSpeed);

        }

        if (timer2 > getsFasterRythm)
        {
            // For example, objectSpeed 2 becomes 2.7 after about 3 s and 3.4 after about 6 s.
            // Resetting timer2 drops any overshoot.
            objectSpeed += 0.7f;
            assetSpeed.x = objectSpeed;
            timer2 = 0;
        }

    }
}
