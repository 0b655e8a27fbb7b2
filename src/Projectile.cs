using UnityEngine;

/// <summary>
/// One sound wave: two end bodies fly apart, a line is drawn between them and a box collider spans
/// the gap.
/// </summary>
public class Projectile : MonoBehaviour
{
    private static float widthOfCollider;

    public Vector3 leftDirection;
    public Vector3 rightDirection;

    public float timeTillDeath { get; set; }

    /// <summary>
    /// Kept to fade the colour by the fraction of lifetime left.
    /// </summary>
    private float timeTillDeathOrignal { get; set; } // Original time till death.

    private LineRenderer lineRenderer;

    // for each end of the wave
    private Transform leftTransform;
    private Transform rightTransform;

    private Transform colliderObject;
    private BoxCollider boxCollider;

    private Color myColor = Color.magenta;

    // Use this for initialization
    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>(); // Gets line renderer.
        leftTransform = transform.Find("leftEnd").transform;
        rightTransform = transform.Find("rightEnd").transform;


        // Velocities are set in Start, so leftDirection and rightDirection must be assigned before
        // the first frame, as WaveEmmiter does right after Instantiate.
        shootLeft(leftDirection);
        shootRight(rightDirection);

        lineRenderer.SetPosition(0, leftTransform.position);
        lineRenderer.SetPosition(1, rightTransform.position);

        colliderObject = transform.FindChild("collider");
        boxCollider = colliderObject.GetComponent<BoxCollider>();

        GetComponent<Renderer>().material.color = myColor;

        timeTillDeathOrignal = timeTillDeath;
    


    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < lineRenderer.numPositions; i++)
        {
            var diff = rightTransform.position - leftTransform.position;
            // where on the path are we?
            float currentPosLine = (float)i / (lineRenderer.numPositions - 1);
            // where should the point be?
            var currentPos = leftTransform.position + diff * currentPosLine;
            // move the line renderer point to that place
            lineRenderer.SetPosition(i, currentPos);
        }

        timeTillDeath -= Time.deltaTime;
        if (timeTillDeath < 0)
        {
            // Destroy takes effect at frame end, so the rest of Update still runs this frame.
            Destroy(gameObject);
        }


        // Green and blue drop from 1 toward 0 as the wave ages, shifting magenta toward red; a
        // zero lifetime divides by zero.
        GetComponent<Renderer>().material.color = new Color(myColor.r, myColor.g - timeTillDeath / timeTillDeathOrignal, myColor.b - timeTillDeath / timeTillDeathOrignal);

        var dist = (rightTransform.position - leftTransform.position).magnitude;
        // Sets collider size to be the distance betewen the two ends of the laser, so callison occurs properly. 

        float heightOfCollider = 10;
        float widthOfCollider = 0.2f;    //(The moving collider's width)
        // The box length matches the current end distance, so the hit area grows with the wave.
        boxCollider.size = new Vector3(widthOfCollider, heightOfCollider, dist);

        colliderObject.transform.position = (leftTransform.position + rightTransform.position) / 2;

        Vector3 relativePos = rightTransform.position - leftTransform.position;
        // LookRotation aligns the box's z axis with the line between the ends.
        Quaternion rotation = Quaternion.LookRotation(relativePos);
        colliderObject.transform.rotation = rotation;
    }

    void shootLeft(Vector3 direction)
    {
        shoot(leftTransform, direction);
    }

    void shootRight(Vector3 direction)
    {
        shoot(rightTransform, direction);
    }

    void shoot(Transform body, Vector3 direction)
    {
        // Get the rigidbody of each end of the wave, and set its velocity in the specified direction.
        Rigidbody rb = body.GetComponent<Rigidbody>();
        rb.velocity = direction;
    } 

}
