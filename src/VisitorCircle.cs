/*
 * Visitor that circles on a randomized ellipse with a random signed speed and gradually turns to
 * face its motion.
 */
using UnityEngine;
using Assets.Scripts.Classes;

public class VisitorCircle : BarVisitor
{
    private static float turningSpeed = 5;
    private static float radius = 5;

    Rigidbody myRigidBody;

    private float angle;
    private float speed;

    private Vector2 ellipseDimensions;

    // Use this for initialization
    void Start ()
    {
        speed = Random.Range(-0.7f, 0.7f);

        myRigidBody = gameObject.GetComponent<Rigidbody>();

        angle = Random.Range(0f, 100f);

        ellipseDimensions = new Vector2(Random.Range(0.1f, 1.0f), Random.Range(0.1f, 1.0f));
    }
	
	// Update is called once per frame
	void Update ()
    {
        angle += speed * Time.deltaTime;

        // Speed scales both the angle rate and the velocity, so the ellipse half-axes are radius
        // times the factors whatever the speed, e.g. factor 0.5 gives 2.5 units. The sign of speed
        // picks the direction of travel.
        myRigidBody.velocity = new Vector3(Mathf.Sin(angle)*radius* ellipseDimensions.x * speed, 0 , Mathf.Cos(angle) * radius * ellipseDimensions.y * speed);

        transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, myRigidBody.velocity, turningSpeed * Time.deltaTime, 0.0f));
    }
}
