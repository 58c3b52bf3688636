using UnityEngine;

public class calmDown : MonoBehaviour {

    private float timer;
    private Rigidbody rb;
    public float timeTillRigidbodyRemoved = 6f;

	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        // Once the time passes, the Rigidbody is destroyed, so the object stops being simulated by
        // physics.
        if(timer > timeTillRigidbodyRemoved) {
            Destroy(rb);
        }
	}
}
