using UnityEngine;

/// <summary>
/// Spawns a wave every shotInterval seconds, spread by angle degrees.
/// </summary>
public class WaveEmmiter : MonoBehaviour
{
    public float angle;
    public Projectile projectile;

    public float shotInterval;

    public float waveSpeed;
    public float waveLifetime;

    private float timeTillNextShot;

    // Use this for initialization
    void Start()
    {
        // Zero makes the first shot fire on the first frame.
        timeTillNextShot = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timeTillNextShot -= Time.deltaTime;
        if (timeTillNextShot < 0)
        {
            timeTillNextShot = shotInterval;
            shoot();
        }
    }

    void shoot()
    {
        Projectile p = Instantiate <Projectile>(projectile);
        p.transform.position = transform.position;

        // The two ends split angle/2 either side of forward, e.g. angle 7 gives 3.5 degrees each
        // way.
        p.leftDirection = transform.rotation * Quaternion.Euler(0, -angle / 2, 0) * Vector3.forward * waveSpeed; // Get the direction of the left end of the wave.
        p.rightDirection = transform.rotation * Quaternion.Euler(0, angle / 2, 0) * Vector3.forward * waveSpeed; // Get the direction of the right end of the wave.

        p.timeTillDeath = waveLifetime;
    }

    /// <summary>
    /// Takes effect from the next shot; the current countdown is not reset.
    /// </summary>
    public void setStats(float waveLifetime, float angle, float waveSpeed, float shotInterval)
    {
        this.waveLifetime = waveLifetime;
        this.angle = angle;
        this.waveSpeed = waveSpeed;
        this.shotInterval = shotInterval;
    }
}
