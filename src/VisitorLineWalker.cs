/*
 * Visitor that paces back and forth along one random horizontal direction at 0.9 units per second.
 * It reverses each time timeTillChange elapses.
 */
using UnityEngine;
using Assets.Scripts.Classes;

public class VisitorLineWalker : BarVisitor
{
    private static float turningSpeed = 5;

    private Vector3 walkDirection;

    Rigidbody myRigidBody;

    /// <summary>
    /// Negating this flips the velocity while walkDirection stays fixed.
    /// </summary>
    private float walkSpeed; // Acts as direction.
    private float timePassed;
    public  float timeTillChange;

    // Use this for initialization
    void Start()
    {
        walkSpeed = 0.9f;
        myRigidBody = gameObject.GetComponent<Rigidbody>();
        walkDirection = new Vector3(Random.Range(-5.0f,5.0f),0,Random.Range(-5.0f, 5.0f));
        timePassed = 0;
        // Start overwrites this public value with a random 2 to 5 seconds, so a value set in the
        // Inspector does not last.
        timeTillChange = Random.Range(2.0f, 5.0f);
    }

    // Update is called once per frame
    void Update()
    {
        timePassed += Time.deltaTime;

        myRigidBody.velocity = walkSpeed * walkDirection.normalized;

        transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, myRigidBody.velocity, turningSpeed * Time.deltaTime, 0.0f));

        if (timePassed >= timeTillChange)
        {
            timePassed = 0;
            walkSpeed = -walkSpeed;
        }
    }

    

}
