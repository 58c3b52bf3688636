/*
 * Places up to dotAmount points on the attached LineRenderer, one per Jump press, walking in rows
 * across the area between this object and borderPoint with random spacing and vertical jitter.
 */
using UnityEngine;

public class Inker : MonoBehaviour
{
    public int dotAmount;
    public int rows;
    public GameObject borderPoint;
    public GameObject dot;


    int counter;
    Vector3 nextDotPosition;

    // Anzahl der wie weit die Punkte auseinander rücken sollen
    float deltaXPerDot, deltaYPerRow;
    int dotsPerRow;


    LineRenderer lineRenderer;

    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.enabled = true;

        lineRenderer.positionCount = 0;
        counter = 0;
        // Integer division runs before Mathf.Round, so dotAmount 10 and rows 3 give 3; rows 0
        // throws DivideByZeroException.
        dotsPerRow = (int)Mathf.Round(dotAmount / rows);

        nextDotPosition = transform.position;
        deltaXPerDot =  (borderPoint.transform.position.x - transform.position.x) / dotsPerRow;
        deltaYPerRow = (borderPoint.transform.position.y - transform.position.y) / rows;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Jump") && counter < dotAmount)
        {
            counter++;
            lineRenderer.positionCount = counter;

            // Each step moves x by between half and one and a half deltaXPerDot and y by up to a
            // fifth of deltaYPerRow either way; the y jitter accumulates along a row.
            nextDotPosition += new Vector3(deltaXPerDot/2 + Random.Range(0, deltaXPerDot), Random.Range(- deltaYPerRow / 5, deltaYPerRow / 5));

            lineRenderer.SetPosition(counter - 1, nextDotPosition);

            if (counter % dotsPerRow == 0)
            {
                // After the last dot of a row, x snaps back to this object's x and y moves one row
                // toward borderPoint.
                nextDotPosition += new Vector3(-(nextDotPosition.x - transform.position.x), deltaYPerRow);
            }
        }
    }
    private void OnDrawGizmos()
    {
        if (borderPoint != null)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(transform.position, borderPoint.transform.position);
            Gizmos.DrawLine(transform.position, transform.position + transform.forward);
        }
    }

}
