/*
 * Turns a speaker toward a target on the horizontal plane and sets its three child wave emitters,
 * found by name, to a difficulty level.
 */
using UnityEngine;

public class Speaker : MonoBehaviour
{
    public Transform lookAtTarget;

    private WaveEmmiter leftEmitter, middleEmitter, rightEmitter;
	
	// Use this for initialization
	void Start ()
    {
        leftEmitter = transform.FindChild("WaveEmitterLeft").GetComponent<WaveEmmiter>();
        middleEmitter = transform.FindChild("WaveEmitterMiddle").GetComponent<WaveEmmiter>();
        rightEmitter = transform.FindChild("WaveEmitterRight").GetComponent<WaveEmmiter>();

        setLevel(0);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(lookAtTarget != null)
        {
            var diff = lookAtTarget.position - transform.position;
            // Zeroing the height difference keeps the speaker upright, turning only about the
            // vertical axis.
            diff.y = 0;
            transform.rotation = Quaternion.LookRotation(diff);
        }
    }

    public void setLevel(int level)
    {
        // Arguments are lifetime, spread angle, wave speed and shot interval. Level 0 gives every
        // emitter zero lifetime and a 10-second interval. Level 1 arms only the middle one, level
        // 2 only the two sides. Other values leave the stats as they are.
        switch (level)
        {
            case 0:
                leftEmitter.setStats(  0,  0,   0,  10);
                middleEmitter.setStats(0,  0,   0,  10);
                rightEmitter.setStats( 0,  0,   0,  10);
                break;
            case 1:
                leftEmitter.setStats(  0,  0,   0,  10);
                middleEmitter.setStats(20, 7, 1.1f, 3);
                rightEmitter.setStats( 0,  0,   0,  10);
                break;
            case 2:
                leftEmitter.setStats(20, 7, 1.1f, 3);
                middleEmitter.setStats(0,  0,   0,  10);
                rightEmitter.setStats(20, 7, 1.1f, 3);
                break;
        }
    }
}
