/*
 * Lets a player push another with a button press while that player's hand hitbox touches this
 * object. Start gives each selected character's first skinned-mesh object a trigger box collider
 * and a disabled punch sound emitter, tags it FallTag, and sets the push strength. Update latches
 * joystick presses and FixedUpdate moves them into the set for the current physics step.
 * OnTriggerStay then spends the touching character's press to put an impulse on the Rigidbody of
 * this object or its parents and to spawn a punch sound.
 */
using UnityEngine;

public class pushOtherPlayer : MonoBehaviour
{

    Vector3 pushForce;

    Vector3 playerRotation;

    Vector3 tempVector;

    public float force; 

    Vector3 pushDirection;

    public float upforce;

    GameObject parent;
    private float timer1 = 0f;
    private float timer2 = 0f;
    private float timer3 = 0f;
    private float timer4 = 0f;
    GameObject punchSound;
    // Tastendrücke aus Update, bis zum nächsten Physikschritt gemerkt, und die dieses Schritts
    bool[] gedrueckt = new bool[4];
    bool[] gedruecktImSchritt = new bool[4];


    // Use this for initialization
    void Start()
    {
         punchSound = Resources.Load<GameObject>("Sounds/PunchSound");
        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {

            // Slots whose selection is 10 are skipped; any other value must index
            // myCharactersTags, and a player with that tag must exist in the scene.
            if (CharacterSelection.selectedCharacters[i] != 10)
            {

                GameObject player = GameObject.FindGameObjectWithTag(CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]]);

                // GetComponentInChildren searches the player itself and then its children, and the
                // first SkinnedMeshRenderer found decides which object becomes the hitbox.
                GameObject handHitbox = player.GetComponentInChildren<SkinnedMeshRenderer>().gameObject;

                handHitbox.AddComponent<BoxCollider>();

                // GetComponent returns the first BoxCollider on the object, so these settings
                // reach the one just added only when the object has no other.
                handHitbox.GetComponent<BoxCollider>().size = new Vector3(0.09738895f, 0.2459548f, 0.08117883f);

                handHitbox.GetComponent<BoxCollider>().center = new Vector3(-0.007150408f, 0.122206f, 0.08055996f);
                
                handHitbox.GetComponent<BoxCollider>().isTrigger = true;

                handHitbox.AddComponent<FMODUnity.StudioEventEmitter>();

                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().Event = "event:/LVL_Wuerfel/Punches/Punches";

                // The emitter plays when enabled and stops when disabled; it is left disabled
                // below, so it stays silent until something enables it.
                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().PlayEvent = FMODUnity.EmitterGameEvent.ObjectEnable;
                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().StopEvent = FMODUnity.EmitterGameEvent.ObjectDisable;

                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().OverrideAttenuation = true;
                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().OverrideMaxDistance = 50;
                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().OverrideMinDistance = 10;

                handHitbox.tag = "FallTag";
                handHitbox.GetComponent<FMODUnity.StudioEventEmitter>().enabled = false;
            }

        }


        playerRotation = new Vector3(0, 0, 0);

        tempVector = new Vector3(0, 10, 0);

        // Start overwrites any Inspector values of force and upforce.
        force = -2.5f;

        upforce = 0.7f;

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
        for (int i = 0; i < gedrueckt.Length; i++)
        {
            // FixedUpdate runs before the trigger callbacks of its physics step, so a press is
            // offered in the first step after its frame and is dropped at the next step if no
            // contact used it.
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

        pushForce = new Vector3(0, 7, 10);

        for (int i = 0; i < CharacterSelection.selectedCharacters.Length; i++)
        {

            if(CharacterSelection.selectedCharacters[i] != 10)
            {
                if (CharacterSelection.myCharactersTags[CharacterSelection.selectedCharacters[i]] == other.GetComponentInParent<Rigidbody>().tag)
                {
                    // Points from the toucher toward this object, tilted up before normalizing;
                    // with this object at the origin and the toucher at (0, 0, -1), it is about
                    // (0, 0.57, 0.82). The flip below and the negative force cancel, so the
                    // impulse is about (0, 1.43, 2.05). If both positions coincide, the push is
                    // straight up.
                    pushDirection = transform.position - other.GetComponentInParent<Rigidbody>().transform.position;

                    pushDirection.y = pushDirection.y + upforce;

                    pushDirection.Normalize();

                    pushDirection = pushDirection * -1;
                    // The button checked is that of the slot owning the touching collider. A press
                    // pushes once, however many of its colliders touch this hitbox.
                    if (i == 0 && gedruecktImSchritt[0])
                    {
                        gedruecktImSchritt[0] = false;
                        // The impulse goes to the Rigidbody of this object or its parents, not to
                        // the toucher's.
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                      Vector3  v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity); 

                    }
                    if (i == 1 && gedruecktImSchritt[1])
                    {
                        gedruecktImSchritt[1] = false;
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                       Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                    }
                    if (i == 2 && gedruecktImSchritt[2])
                    {
                        gedruecktImSchritt[2] = false;
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                       Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                    }
                    if (i == 3 && gedruecktImSchritt[3])
                    {
                        gedruecktImSchritt[3] = false;
                        GetComponentInParent<Rigidbody>().AddForce(pushDirection * force, ForceMode.Impulse);
                       Vector3 v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                       Object.Instantiate(punchSound, v, Quaternion.identity);
                    }

                }
            }

          
        }

        }
}
