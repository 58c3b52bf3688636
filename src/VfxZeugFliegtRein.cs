/*
 * At start, gathers five assigned objects and their Rigidbodies into matching arrays. From two
 * seconds of play onward, Update slides the fifth object to the left at 10 units per second and
 * checks whether its x has reached -12.79.
 */
using UnityEngine;

public class VfxZeugFliegtRein : MonoBehaviour
{
    public GameObject objekt1;
    public GameObject objekt2;
    public GameObject objekt3;
    public GameObject objekt4;
    public GameObject objekt5;

    float counter;

    Vector3 sideForce;

    Rigidbody rbObjekt1;
    Rigidbody rbObjekt2;
    Rigidbody rbObjekt3;
    Rigidbody rbObjekt4;
    Rigidbody rbObjekt5;

    int anzahlFlugobjekte = 5;
    /// <summary>
    /// Index i in both arrays refers to the same object; Start fills them in order from objekt1 to
    /// objekt5.
    /// </summary>
    GameObject[] flugobjekte = new GameObject[5];
    Rigidbody[] rbflugobjekte = new Rigidbody[5];

    void Start()
    {
        rbflugobjekte[0] = objekt1.GetComponent<Rigidbody>();
        rbflugobjekte[1] = objekt2.GetComponent<Rigidbody>();
        rbflugobjekte[2] = objekt3.GetComponent<Rigidbody>();
        rbflugobjekte[3] = objekt4.GetComponent<Rigidbody>();
        rbflugobjekte[4] = objekt5.GetComponent<Rigidbody>();
        flugobjekte[0] = objekt1;
        flugobjekte[1] = objekt2;
        flugobjekte[2] = objekt3;
        flugobjekte[3] = objekt4;
        flugobjekte[4] = objekt5;
        sideForce = new Vector3(1000, 0, 0);
        

        
    }

    // Update is called once per frame
    void Update()
    {
        counter += Time.deltaTime;


        // counter is never reset, so from the two-second mark on this block runs every frame.
        if (counter > 2)
        {
            int randomFlug = Random.Range(0, rbflugobjekte.Length);

            flugobjekte[4].transform.Translate(-10 * Time.deltaTime, 0, 0);
            checkIfOutside(flugobjekte[4]);

        }
    }

    void checkIfOutside(GameObject objekt)
    {
        if(objekt.transform.position.x<= -12.79)
        {
           
        }
    }
}
