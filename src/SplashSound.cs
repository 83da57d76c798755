/*
 * Plays a splash sound when the object named Player enters the trigger, and spawns a splash
 * particle that is removed after three seconds.
 */
using UnityEngine;

public class SplashSound : MonoBehaviour
{
    public GameObject splashParticle;
    public GameObject car;

    public float xPosDiff;
    public float zPosDiff;

    // Use this for initialization
    void Start()
    {
        // Stores the particle's horizontal offset from the car, so new splashes keep it relative
        // to Player.
        xPosDiff = splashParticle.transform.position.x - car.transform.position.x;
        zPosDiff = splashParticle.transform.position.z - car.transform.position.z;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Equals("Player"))
        {
            GetComponent<AudioSource>().Play();
            // Keeps the template particle's height.
            GameObject newParticle = (GameObject)Instantiate(splashParticle, new Vector3(xPosDiff + other.transform.position.x, splashParticle.transform.position.y, zPosDiff + other.transform.position.z), Quaternion.identity);
            Destroy(newParticle, 3);
        }
    }
}
