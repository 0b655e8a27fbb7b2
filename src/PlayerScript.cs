/*
 * Drives the player: WASD movement with gradual turning, carrying a beer from a bar to whichever
 * visitor currently wants one, and losing one of three lives when hit. Start picks a random
 * visitor as the first wanter; each delivery adds a point and picks a new one, which may be the
 * same visitor. gotHit is called from outside and loads the game-over scene once lives run out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.Classes;

public class PlayerScript : MonoBehaviour
{
    private static float turningSpeed = 5;

    public Sprite crossedBeer;
    public float playerSpeed;

    Vector3 veloSum = new Vector3(0, 0, 0);
    Rigidbody myRigidBody;
    BarVisitor[] visitors;

    // Audio
    public AudioClip[] glassDestroyed;
    public AudioClip[] takeFromBar;
    public AudioClip[] giveDrink;
    public AudioClip[] mainSound;

    GameObject beerOfPlayer;

    int health = 3;

    private BarVisitor currentBeerWanter;

    private Animator anim;

    public Transform beerObj;

    void Start()
    {
        myRigidBody = gameObject.GetComponent<Rigidbody>();
        // Visitors are collected once here, so the scene needs at least one BarVisitor at start
        // for the random pick below.
        visitors = (BarVisitor[])FindObjectsOfType(typeof(BarVisitor));

        beerOfPlayer = transform.FindChild("Beer").gameObject;
        // The active state of the Beer child acts as the carrying-a-beer flag, checked on
        // collisions and cleared when hit.
        beerOfPlayer.SetActive(false);   //Initial state

        currentBeerWanter = visitors[Random.Range(0, visitors.Length)];
        currentBeerWanter.WantsBeer = true;
        currentBeerWanter.createBeer();

        anim = GameObject.FindGameObjectWithTag("Player_model").GetComponent<Animator>();

        playRandomClip(mainSound);
    }

    void Update()
    {
        veloSum = Vector3.zero;
        if (Input.GetKey(KeyCode.W)) veloSum += Vector3.forward;
        if (Input.GetKey(KeyCode.A)) veloSum += Vector3.left;
        if (Input.GetKey(KeyCode.S)) veloSum += Vector3.back;
        if (Input.GetKey(KeyCode.D)) veloSum += Vector3.right;

        if (!(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D)))
        {
            veloSum = Vector3.zero;
            anim.SetFloat("walking", 0);
        }
        else
            anim.SetFloat("walking", 1);



        // Normalizing keeps diagonal speed equal to playerSpeed: W plus D gives (1,0,1), scaled to
        // about (0.707,0,0.707).
        myRigidBody.velocity = veloSum.normalized * playerSpeed;

		currentBeerWanter.updateBeer();
		
		transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, myRigidBody.velocity, turningSpeed*Time.deltaTime, 0.0f));
    }

    void OnCollisionEnter(Collision collision)
    {
        // Check if the player hit a bar
        Debug.Log("We hit a"+collision.gameObject);
        // A bar gives a beer only while the player's hands are empty, so touching it again plays
        // no second sound.
        if (collision.gameObject.tag == "Bar" && !beerOfPlayer.activeSelf)
        {
            Debug.Log("We obtained a beer");
            beerOfPlayer.SetActive(true);

            playRandomClip(takeFromBar);
        }
        // Check if the player hit a visitor wanting a beer
        else if (collision.gameObject.GetComponent<BarVisitor>() != null &&
            collision.gameObject.GetComponent<BarVisitor>().WantsBeer &&
            beerOfPlayer.activeSelf)
        {
            GameOverScreenLogic.score++;

            Debug.Log("Met a drinker");

            playRandomClip(giveDrink);

            beerOfPlayer.SetActive(false);
            collision.gameObject.GetComponent<BarVisitor>().WantsBeer = false;
			// The new wanter comes from all visitors, possibly the one just served, and createBeer
			// moves the shared beer marker onto it.
			currentBeerWanter = visitors[Random.Range(0, visitors.Length)];
            currentBeerWanter.WantsBeer = true;
			currentBeerWanter.createBeer();
        }


    }

    public void gotHit()
    {
        playRandomClip(glassDestroyed);

        beerOfPlayer.SetActive(false);
        health--;
        if(health > 0)
        {
            // The lives left after decrementing pick the icon: going from 3 to 2 crosses out the
            // object tagged Beer3, and from 2 to 1 Beer2.
            GameObject.FindGameObjectWithTag("Beer" + (health + 1)).GetComponent<SpriteRenderer>().sprite = crossedBeer;
        }
        else
        {
            print("Player Died Health is:" + health);
            SceneManager.LoadScene("Game over screen", LoadSceneMode.Single);
        }
    }


    private void playRandomClip(AudioClip[] clips)
    {
        // The float range below Length is truncated to a valid index: with 3 clips, values under
        // 2.99 cast to 0, 1 or 2.
        AudioClip currentClip = clips[(int)Random.Range(0, clips.Length - 0.01f)];
        AudioSource.PlayClipAtPoint(currentClip, Camera.main.transform.position);
    }
}
