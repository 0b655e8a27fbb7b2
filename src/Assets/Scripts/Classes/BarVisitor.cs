/*
 * Base for bar visitors: holds whether one wants a beer and bobs the single static beer object
 * above it. createBeer finds the tagged object and moves it onto this visitor, and updateBeer must
 * then run each frame.
 */
using UnityEngine;

namespace Assets.Scripts.Classes
{
    public abstract class BarVisitor : MonoBehaviour
    {
        public bool WantsBeer { get; set; }

        public float beerTime = 1;

        private bool beerUp;
        public static GameObject beerObj;

        public BarVisitor()
        {
            WantsBeer = false;
        }

        public void createBeer()
        {
            beerObj = GameObject.FindGameObjectWithTag("beerObj");
            if (beerObj != null)
            {
                beerObj.transform.position = gameObject.transform.position;
            }
        }

        public void updateBeer()
        {
            if(beerUp) beerTime += Time.deltaTime;
            else beerTime -= Time.deltaTime;
            // beerTime swings between about 0 and 1 at one unit per second, so the beer hovers
            // between 0.8 and 1.4 units above the visitor.
            beerObj.transform.position = gameObject.transform.position + new Vector3(0, 0.8f + beerTime*0.6f, 0);
            if (beerTime < 0)
            {
                beerUp = true;
            }
            else if (beerTime > 1)
            {
                beerUp = false;
            }
        }
    }
}
