using System;
using UnityEngine;

/// <summary>
/// Wanders toward random points within maxDist of its start at the start height, and picks a new
/// point once within 0.1.
/// </summary>
public class FishMovements : MonoBehaviour
{
    public Vector3 startingPoint;
    public float maxDist;
    public Vector3 rndShift;
    void Start()
    {
        startingPoint = transform.position;
        rndShift = startingPoint + maxDist * UnityEngine.Random.insideUnitSphere;
        rndShift.y = startingPoint.y;
    }

    // Update is called once per frame
    void Update()
    {

        if (Vector3.Distance(transform.position, rndShift) > 0.1f) // if distance is less then 0.1 we need to generate a new point
        {
            // Moves 1 unit per second and turns smoothly toward the target.
            transform.position = Vector3.MoveTowards(transform.position, rndShift, Time.deltaTime);
            Quaternion rotation =
         Quaternion.LookRotation(rndShift - transform.position);
            transform.rotation = Quaternion.Lerp(transform.rotation,
            rotation, Time.deltaTime);
        }
        else
        {
            rndShift = startingPoint + maxDist * UnityEngine.Random.insideUnitSphere;
            rndShift.y = startingPoint.y;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision");
        foreach (ContactPoint contact in collision.contacts)
        {
            // With several contacts only the last one counts.
            rndShift = startingPoint + maxDist * contact.normal;
            rndShift.y = startingPoint.y;
        }
    }
}
