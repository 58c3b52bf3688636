/*
 * Orbits the object about the up axis around a pivot fixed at Start, offset from its start
 * position by the speed value on x and y and by 3 on z, turning that many degrees per second.
 */
using UnityEngine;

public class randomCloudMovement : MonoBehaviour {

    Vector3 originalPosition;

    public float randomMovementSpeedAndStart;
	// Use this for initialization
	void Start () {

        originalPosition = new Vector3(transform.position.x + randomMovementSpeedAndStart, transform.position.y + randomMovementSpeedAndStart, transform.position.z + 3);
	}
	
	// Update is called once per frame
	void Update () {
        transform.RotateAround(originalPosition, (Vector3.up * 20), (randomMovementSpeedAndStart * Time.deltaTime));




    }
}
