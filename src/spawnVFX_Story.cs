using UnityEngine;

/// <summary>
/// Story copy of the spawner: it picks, spawns, pushes and speeds up the same way, but gates on
/// VFX_Control_Story.
/// </summary>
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

    int lastSpawnPosition = 1;
    int lastSpawnObject = 1;

    void Start()
    {
        controller = FindObjectOfType(typeof(VFX_Control_Story)) as VFX_Control_Story;

        // Needs at least three spawn locations. Only the first three are copied and the rest stay
        // at the origin.
        spawnLocationVectors = new Vector3[spawnLocations.Length];
        spawnLocationVectors[0] = new Vector3(spawnLocations[0].position.x, spawnLocations[0].position.y, spawnLocations[0].position.z);
        spawnLocationVectors[1] = new Vector3(spawnLocations[1].position.x, spawnLocations[1].position.y, spawnLocations[1].position.z);
        spawnLocationVectors[2] = new Vector3(spawnLocations[2].position.x, spawnLocations[2].position.y, spawnLocations[2].position.z);
        assetSpeed = new Vector3(objectSpeed, 0, 0);

        

    }

    void Update()
    {
        timer += Time.deltaTime;
        timer2 += Time.deltaTime;

        if (timer > spawnRythm)
        {
            // The upper bound is exclusive, so this draws 0 to Length. A repeat is bumped and
            // overflow wraps to 0. With three locations, index 0 comes up twice as often.
            int randomPositioner = UnityEngine.Random.Range(0, spawnLocations.Length + 1);
            if (randomPositioner == lastSpawnPosition) {
                randomPositioner++;
            }
            if (randomPositioner >= spawnLocations.Length) {
                randomPositioner = 0;
            }

            int randomVFX = UnityEngine.Random.Range(0, spawnObjects.Length + 1);
            if (randomVFX == lastSpawnObject) {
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

            // Stored whether or not a spawn happened, so the next pick avoids it either way.
            lastSpawnObject = randomVFX;
            lastSpawnPosition = randomPositioner;
            timer = 0;
            

            
        }

        GameObject[] vfx = GameObject.FindGameObjectsWithTag("VFX_Object");
        for (int j = 0; j < vfx.Length; j++)
        {
            vfx[j].GetComponent<Rigidbody>().AddForce(assetSpeed);

        }

        if (timer2 > getsFasterRythm)
        {
            // Grows from Start onward, countdown or not. With getsFasterRythm 3, the speed rises
            // 0.7 every 3 s.
            objectSpeed += 0.7f;
            assetSpeed.x = objectSpeed;
            timer2 = 0;
        }

    }
}
