/*
 * Moves a spotlight in slow curves and cycles its color. Start picks a random turn direction and
 * starting velocity. Each Update rotates the velocity about the vertical axis and rescales it to
 * speed, while progress blends the current color toward the next and wraps through the array.
 */
using UnityEngine;

public class Spotlight : MonoBehaviour
{
    public float speed, turnMagnitude, colorSpeed;
    public Color[] colors;

    Light spotlight;

    Rigidbody myRigidbody;

    int currentColor, nextColor;
    float progress;

    // Use this for initialization
    void Start ()
    {
        myRigidbody = GetComponent<Rigidbody>();
        // Flips the turn direction for about half of the spotlights.
        turnMagnitude = (Random.Range(0f,1f) > 0.5) ? turnMagnitude : -turnMagnitude;
        myRigidbody.velocity = new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f));

        spotlight = GetComponent<Light>();
        if(colors.Length > 0)
        {
            spotlight.color = colors[0];    
            if(colors.Length > 1)       // Only cycles through colors if more than 1 specified..
            {
                progress = Random.Range(0f, 0.9f);   // Makes the looping a little bit more random at the start.
                // Truncating a value below Length-1.1 gives 0 to Length-2, so nextColor stays in
                // range; with 3 colors, the result is 0 or 1.
                currentColor = (int)Random.Range(0f,colors.Length-1.1f);
                nextColor = currentColor + 1;   
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // AngleAxis takes degrees, so turnMagnitude is a turn rate in degrees per second.
        myRigidbody.velocity = (Quaternion.AngleAxis(Time.deltaTime*turnMagnitude,Vector3.up)*myRigidbody.velocity).normalized * speed;

        if(colors.Length > 1)
        {
            progress += colorSpeed * Time.deltaTime;

            // Past 1 the color snaps to the next entry and both indices advance, with nextColor
            // wrapping to 0 after the last.
            if(progress > 1)
            {
                spotlight.color = colors[nextColor];
                currentColor = nextColor;
                nextColor = (nextColor+ 1 >= colors.Length)?0:nextColor+1;
                progress = 0f;
            }
            else
            {
                spotlight.color = Color.Lerp(colors[currentColor], colors[nextColor], progress);
            }
        }
    }
}
