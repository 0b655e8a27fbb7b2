// The host's part: the scenes that the scripts load by name, standing where Unity's scene files
// would, with only the objects, names, tags and field values that the scripts look up.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each entry is a builder that makes a scene's objects when that scene is loaded by name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes["Starting screen"] = () => Make("Canvas").AddComponent<StartScreenLogic>();
        SceneManager.scenes["Credits screen"] = () =>
        {
            var canvas = Make("Canvas");
            canvas.AddComponent<CreditsScreenLogic>();
            canvas.AddComponent<ExitGameHandler>();
        };
        SceneManager.scenes["Game over screen"] = () =>
        {
            Make("Canvas").AddComponent<GameOverScreenLogic>();
            // The game over screen's score is shown on a Text found by the name ScoreText, which
            // the screen checks read as "Score\n4".
            Make("ScoreText").AddComponent<Text>();
        };
        SceneManager.scenes["Room"] = Room;
    }

    /// <summary>
    /// The tag defaults to "Untagged" and the position to the origin; the parent is set before the
    /// position.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", Vector3 position = default, Transform parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = position;
        return o;
    }

    /// <summary>
    /// Gives a one-element array holding a clip named after the field it fills.
    /// </summary>
    static AudioClip[] Clips(string name) => new[] { new AudioClip { name = name } };

    // A patron stands at the room's side; a box of 2 makes it easier to reach.
    static void Patron<T>(string name, float x, float z) where T : Component, new()
    {
        var patron = Make(name, "Untagged", new Vector3(x, 0, z));
        patron.AddComponent<T>();
        // The Rigidbody lets physics move the patron by its velocity, and the box gives the player
        // something to collide with when serving.
        patron.AddComponent<Rigidbody>();
        patron.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
    }

    /// <summary>
    /// Builds the playing room: the player with a carried beer and a model, the bar, three patrons,
    /// three lives, four speakers with wave emitters, two spotlights, and the hearts shown by
    /// Health.
    /// </summary>
    static void Room()
    {
        Make("Main Camera", "MainCamera", new Vector3(0, 10, -10)).AddComponent<Camera>();

        var player = Make("Player", "Player");
        var script = player.AddComponent<PlayerScript>();
        // The walking check expects 3 units after 60 frames of D, so this speed is in units a
        // second.
        script.playerSpeed = 3;
        script.crossedBeer = new Sprite { name = "crossedBeer" };
        script.glassDestroyed = Clips("glassDestroyed");
        script.takeFromBar = Clips("takeFromBar");
        script.giveDrink = Clips("giveDrink");
        script.mainSound = Clips("mainSound");
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        // The carried beer is a child one unit above the player, tagged BeerOfPlayer; the room
        // checks find it by the name Beer under the player.
        var beer = Make("Beer", "BeerOfPlayer", new Vector3(0, 1, 0), player.transform);
        beer.AddComponent<BoxCollider>();
        beer.AddComponent<BeerOnPlayer>();
        // The checks read this Animator's "walking" float, 1 while a key is held and 0 once none
        // is.
        Make("Model", "Player_model", Vector3.zero, player.transform).AddComponent<Animator>();

        // Holding W for 120 frames at speed 3 moves the player 6 units, from the origin to the
        // bar's centre at z 6, well inside this 6 by 2 by 1 box.
        Make("Bar", "Bar", new Vector3(0, 0, 6)).AddComponent<BoxCollider>().size = new Vector3(6, 2, 1);
        Patron<VisitorCircle>("Patron at the left", -5, 1);
        Patron<VisitorLineWalker>("Patron at the right", 5, 1);
        Patron<VisitorCircle>("Patron at the front", 0, -5);
        // The serving check expects this marker to hover above whichever patron wants a beer.
        Make("Beer marker", "beerObj");
        var beerSprite = new Sprite { name = "beer" };
        // The lives are tagged Beer1 to Beer3 at x -9, -8 and -7; losing the beer crosses Beer3
        // first, then Beer2.
        for (int i = 1; i <= 3; i++)
            Make("Life " + i, "Beer" + i, new Vector3(-10 + i, 5, 9)).AddComponent<SpriteRenderer>().sprite = beerSprite;

        // The wave, with its two ends and its hit box, is built once and then taken out of the
        // scene, so the template itself gets no messages; every emitter is given it as its
        // projectile.
        var wave = Make("Wave").AddComponent<Projectile>();
        wave.gameObject.AddComponent<LineRenderer>();
        Make("leftEnd", "Untagged", Vector3.zero, wave.transform).AddComponent<Rigidbody>();
        Make("rightEnd", "Untagged", Vector3.zero, wave.transform).AddComponent<Rigidbody>();
        var hitBox = Make("collider", "Untagged", Vector3.zero, wave.transform);
        // Because this box is a trigger, contacts with it send OnTriggerEnter rather than
        // OnCollisionEnter.
        hitBox.AddComponent<BoxCollider>().isTrigger = true;
        hitBox.AddComponent<ProjectileCollider>();
        Engine.Prefab(wave);

        // Each speaker has three emitters one unit up, at x-1, x and x+1, made in the order Left,
        // Middle, Right, and it is aimed at the player's transform.
        Speaker MakeSpeaker(string name, float x, float z)
        {
            var speaker = Make(name, "Untagged", new Vector3(x, 1, z));
            foreach (var (side, offset) in new[] { ("Left", -1), ("Middle", 0), ("Right", 1) })
                Make("WaveEmitter" + side, "Untagged", new Vector3(x + offset, 1, z), speaker.transform)
                    .AddComponent<WaveEmmiter>().projectile = wave;
            var s = speaker.AddComponent<Speaker>();
            s.lookAtTarget = player.transform;
            return s;
        }
        // The difficulty object holds all four speakers, made in the order top left, top right,
        // bottom left, bottom right.
        var difficulty = Make("Difficulty").AddComponent<DifficultyMaster>();
        difficulty.leftTopSpeaker = MakeSpeaker("Speaker top left", -9, 9);
        difficulty.rightTopSpeaker = MakeSpeaker("Speaker top right", 9, 9);
        difficulty.leftDownSpeaker = MakeSpeaker("Speaker bottom left", -9, -9);
        difficulty.rightDownSpeaker = MakeSpeaker("Speaker bottom right", 9, -9);
        Make("Exit").AddComponent<ExitGameHandler>();

        // The two spotlights cycle three and two colours; with speed 1 and turnMagnitude 30, the
        // spotlight check expects the speed kept at 1 and the heading turned 30 degrees after 60
        // frames.
        foreach (var (name, x, colors) in new[] {
            ("Spotlight 1", -3f, new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0) }),
            ("Spotlight 2", 3f, new[] { new Color(1, 1, 0), new Color(0, 1, 1) }) })
        {
            var light = Make(name, "Untagged", new Vector3(x, 8, 0));
            light.AddComponent<Light>();
            light.AddComponent<Rigidbody>();
            var spotlight = light.AddComponent<Spotlight>();
            spotlight.speed = 1;
            spotlight.turnMagnitude = 30;
            spotlight.colorSpeed = 0.5f;
            spotlight.colors = colors;
        }

        // The heart is 58 pixels square, which sets the heart spacing the checks expect: (0, 0),
        // (58, 0), then (0, -58) on the next row.
        var heart = Make("Heart").AddComponent<GUITexture>();
        heart.pixelInset = new Rect(0, 0, 58, 58);
        var health = Make("Health").AddComponent<Health>();
        // The heart is taken out of the scene, so only the hearts that Health shows count as
        // GUITextures.
        health.heartGUI = Engine.Prefab(heart);
        // 75 health at 25 a heart gives three hearts, two on the first row and one on the second,
        // since a row holds at most 2.
        health.startHealth = 75;
        health.healthPerHeart = 25;
        health.maxHeartsOnRow = 2;
        // Five images, heart0 to heart4; full hearts show heart4.
        health.heartImages = new Texture[5];
        for (int i = 0; i < health.heartImages.Length; i++) health.heartImages[i] = new Texture { name = "heart" + i };
        // The gui commands Take Damage, Regain Health and Add Heart act on this health.
        Make("Test").AddComponent<Test>().health = health;
    }
}
