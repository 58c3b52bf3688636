/*
 * Lets a player push another with a button press while that player's hand hitbox touches this
 * object. Start tags this object FallTag, gives each selected character's first skinned-mesh
 * object a trigger box collider, and sets the push strength. Update latches joystick presses and
 * FixedUpdate moves them into the current physics step. OnTriggerStay turns the touching
 * character's press into an impulse on the Rigidbody of this object or its parents, with a punch
 * sound and a log line.
 */
using UnityEngine;

public class pushOtherPlayerParty40 : MonoBehaviour {

    Vector3 pushForce;

    Vector3 playerRotation;

    Vector3 tempVector;

    public float force;

    Vector3 pushDirection;

    public float upforce;

    GameObject parent;
    GameObject punchSound;

    // Tastendrücke aus Update, bis zum nächsten Physikschritt gemerkt, und die dieses Schritts
    bool[] gedrueckt = new bool[4];
    bool[] gedruecktImSchritt = new bool[4];


    // Use this for initialization
    void Start ()
    {

        gameObject.tag = "FallTag";

        punchSound = Resources.Load<GameObject>("Sounds/PunchSound");
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {

            // Slots whose selection is 10 are skipped; any other value must index
            // myCharactersTags, and a player with that tag must exist in the scene.
            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                Debug.Log("STAGE 1");
                GameObject player = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);
                Debug.Log("STAGE 2");
                // The first SkinnedMeshRenderer found on the player or its children decides which
                // object becomes the hitbox.
                GameObject handHitbox = player.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;
                Debug.Log("STAGE 3");
                handHitbox.AddComponent<BoxCollider>();
                Debug.Log("ADDED BOXCOLLIDER");
                // GetComponent returns the first BoxCollider on the object, so these settings
                // reach the one just added only when the object has no other.
                handHitbox.GetComponent<BoxCollider>().size = new Vector3(0.09738895f, 0.2459548f, 0.08117883f);

                handHitbox.GetComponent<BoxCollider>().center = new Vector3(-0.007150408f, 0.122206f, 0.08055996f);

                handHitbox.GetComponent<BoxCollider>().isTrigger = true;

            }

        }


        playerRotation = new Vector3(0, 0, 0);

        tempVector = new Vector3(0, 10, 0);

        // Start overwrites any Inspector values of force and upforce.
        force = -1.5f;

        upforce = 0.5f;

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown gilt nur im Frame des Drucks, OnTriggerStay läuft aber im Physiktakt.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0)) gedrueckt[0] = true;
        if (Input.GetKeyDown(KeyCode.Joystick2Button0)) gedrueckt[1] = true;
        if (Input.GetKeyDown(KeyCode.Joystick3Button0)) gedrueckt[2] = true;
        if (Input.GetKeyDown(KeyCode.Joystick4Button0)) gedrueckt[3] = true;
    }

    void FixedUpdate()
    {
        // FixedUpdate runs before the trigger callbacks of its step; a press no contact used in
        // that step is dropped at the next one.
        for (int i = 0; i < gedrueckt.Length; i++)
        {
            gedruecktImSchritt[i] = gedrueckt[i];
            gedrueckt[i] = false;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        // Nur die Hand-Hitbox eines Spielers zählt: statische Geometrie hat keinen Rigidbody, der
        // Körper-Collider eines Spielers kein Eltern-Transform.
        if (other.transform.parent == null || other.GetComponentInParent<Rigidbody>() == null) return;


        parent = other.transform.parent.gameObject;

        pushForce = new Vector3(0, 20, 10);

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {

            if (CharacterSelection.selectedCharacters[i] != 10)
            {
                if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == other.GetComponentInParent<Rigidbody>().tag)
                {
                    // With this object at the origin and the toucher at (0, 0, -1), the tilted
                    // vector (0, 0.5, 1) normalizes to about (0, 0.45, 0.89). The flip below and
                    // the force of -1.5 cancel in sign, so the impulse is about (0, 0.67, 1.34),
                    // away from the toucher and upward. Coinciding positions give a straight-up
                    // push.
                    pushDirection = transform.position - other.GetComponentInParent<Rigidbody>().transform.position;

                    pushDirection.y = pushDirection.y + upforce;

                    pushDirection.Normalize();

                    pushDirection = pushDirection * -1;
                    // Slots 0 bis 3 gehören zu Joystick 1 bis 4; ein Druck gilt einmal, im ersten
                    // Physikschritt nach dem Frame, in dem er kam.
                    if (i == 0 && gedruecktImSchritt[0])
                    {
                        gedruecktImSchritt[0] = false;
                        // The impulse goes to the Rigidbody of this object or its parents, not to
                        // the toucher's.
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                         Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                        Debug.Log("Push 1** und zwar heftig");
                    }
                    if (i == 1 && gedruecktImSchritt[1])
                    {
                        gedruecktImSchritt[1] = false;
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                         Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                        Debug.Log("Push 2**");
                    }
                    if (i == 2 && gedruecktImSchritt[2])
                    {
                        gedruecktImSchritt[2] = false;
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                         Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                        Debug.Log("Push 3**");
                    }
                    if (i == 3 && gedruecktImSchritt[3])
                    {
                        gedruecktImSchritt[3] = false;
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                         Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                        Debug.Log("Push 4**");
                    }

                }
            }
        }

    }
}
