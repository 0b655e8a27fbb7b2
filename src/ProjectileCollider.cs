using UnityEngine;

/// <summary>
/// Trigger on a wave's collider child.
/// </summary>
public class ProjectileCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("A Wave hit sth");
        // Hitting the carried beer costs a life and removes the whole wave, so one wave hits only
        // once.
        if(other.tag == "BeerOfPlayer")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>().gotHit();
            Destroy(gameObject.transform.parent.gameObject);
        }
    }
}
