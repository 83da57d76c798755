/*
 * Moves a fish at a random speed and destroys it once it is off screen.
 */
using UnityEngine;

public class MoveFish : MonoBehaviour {

    private int angle;
     private   bool runOnce;
    private float moveSpeed = -0.2f;
	void Start () {
        moveSpeed = Random.Range(-1.5f, 1.5f);
    }
	
	// Update is called once per frame
	void Update () {
        if (moveSpeed > 0)
        {
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);//让他自动前进
        }
        else
        {
            // moveSpeed is not positive here, so multiplying back by it points forward: -1.2 moves
            // forward at 1.2 units per second.
            transform.Translate(Vector3.back * moveSpeed * Time.deltaTime);//让他自动前进
        }
    }
    void OnBecameInvisible()
    {
        Object.Destroy(gameObject);
    }

}
