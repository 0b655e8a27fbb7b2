/*
 * Plays the Room through Host commands as a player would: hold keys for a number of frames, move
 * the player directly, set the static score, then check positions, facings, sprites, textures and
 * the active scene. Every test starts by loading the start screen and clicking startGame, so each
 * test begins in a freshly built Room with its scripts already started. The helpers find scene
 * objects by type or by tag.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Classes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game in the Room, played from the start screen as a user would.
public class RoomTests
{
    public RoomTests()
    {
        Host.Begin();
        // The score is static and would otherwise carry over from an earlier test.
        GameOverScreenLogic.score = 0;
        Host.Execute("click startGame");
        // The click only asks for the Room; the first frame loads it at its end, and the second
        // runs the new scripts' Start.
        Host.Execute("run 2");
    }

    static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
    static Transform Tagged(string tag) => GameObject.FindGameObjectWithTag(tag).transform;
    static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    [Fact]
    public void WalkingMovesAtPlayerSpeedTurnsAndAnimates()
    {
        Transform player = Tagged("Player");
        var model = Tagged("Player_model").GetComponent<Animator>();
        // 60 frames at speed 3 put the player at x 3, facing +x, with walking set to 1.
        Host.Execute("run 60 D");
        Assert.Equal(3, player.position.x, 2);
        Assert.True(Vector3.Dot(player.forward, Vector3.right) > 0.99f);
        Assert.Equal(1, model.GetFloat("walking"));
        Host.Execute("run 60 W D");
        // Holding W and D together still covers 3 units, not the 4.24 that 3 along each axis would
        // give, so diagonal movement is not faster.
        Assert.Equal(3, Distance(player.position, new Vector3(3, 0, 0)), 2);
        Host.Execute("run 1");
        Assert.Equal(0, model.GetFloat("walking"));
    }

    [Fact]
    public void ServingTheMarkedPatronScoresAndMarksTheNext()
    {
        var beer = Tagged("Player").Find("Beer").gameObject;
        // This walks the 6 units to the bar, which gives the player a beer.
        Host.Execute("run 120 W");
        Assert.True(beer.activeSelf);

        Transform marker = Tagged("beerObj");
        var wanter = All<BarVisitor>().Single(v => v.WantsBeer);
        // Exactly one patron wants a beer, and it is the one nearest the marker when measured from
        // one unit above that patron.
        Assert.Same(wanter, All<BarVisitor>().OrderBy(v => Distance(v.transform.position + Vector3.up, marker.position)).First());
        Tagged("Player").position = wanter.transform.position;
        // Placing the player on the patron needs one frame of physics to serve it, which scores 1
        // and empties the player's hands.
        Host.Execute("run 1");
        Assert.Equal(1, GameOverScreenLogic.score);
        Assert.False(beer.activeSelf);

        Host.Execute("run 30");
        var next = All<BarVisitor>().Single(v => v.WantsBeer);
        Vector3 above = marker.position - next.transform.position;
        // 30 frames later another patron wants a beer, and the marker sits within 0.2 of it across
        // and between 0.75 and 1.45 above it.
        Assert.True(Math.Abs(above.x) + Math.Abs(above.z) < 0.2f && above.y > 0.75f && above.y < 1.45f);
        Host.Execute("run 1");
        // The marker's height changes within one frame, so the marker is still moving.
        Assert.NotEqual(above.y, (marker.position - next.transform.position).y);
    }

    [Fact]
    public void PatronsWalkRoundAnEllipseAndBackAndForth()
    {
        var walker = All<VisitorLineWalker>().Single();
        Vector3 start = walker.transform.position;
        // timeTillChange seconds at 60 frames a second gives one leg; after two legs the walker is
        // back within 0.05 of where it started.
        int leg = (int)Math.Round(walker.timeTillChange * 60);
        Host.Execute($"run {leg}");
        Assert.True(Distance(walker.transform.position, start) > 1);
        Host.Execute($"run {leg}");
        Assert.True(Distance(walker.transform.position, start) < 0.05f);

        var circler = All<VisitorCircle>().OrderByDescending(Speed).First();
        start = circler.transform.position;
        // One turn takes 2π divided by the speed, in seconds; at speed 1 that is round(376.99) =
        // 377 frames, run as 188 and then 189.
        int turn = (int)Math.Round(2 * Math.PI / Math.Abs(Speed(circler)) * 60);
        Host.Execute($"run {turn / 2}");
        Assert.True(Distance(circler.transform.position, start) > 0.5f);
        Host.Execute($"run {turn - turn / 2}");
        Assert.True(Distance(circler.transform.position, start) < 0.1f);
    }

    static float Speed(VisitorCircle circler) =>
        Math.Abs((float)typeof(VisitorCircle).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(circler));

    [Fact]
    public void SpeakersFaceThePlayerAndFireWavesThatSpreadFadeAndGo()
    {
        Host.Execute("run 30 D");
        foreach (var speaker in All<Speaker>())
        {
            Vector3 toPlayer = Tagged("Player").position - speaker.transform.position;
            // The height is zeroed, so only the speakers' horizontal aim is compared.
            toPlayer.y = 0;
            Assert.True(Vector3.Dot(speaker.transform.forward, toPlayer.normalized) > 0.99f);
        }

        var wave = All<Projectile>().First();
        Assert.Equal(2, All<Projectile>().Length);
        Transform left = wave.transform.Find("leftEnd"), right = wave.transform.Find("rightEnd");
        Vector3 leftBefore = left.position;
        Color colour = wave.GetComponent<Renderer>().material.color;
        Host.Execute("run 60");
        // Each end moves 1.1 units in 60 frames, so 1.1 units a second.
        Assert.Equal(1.1f, Distance(left.position, leftBefore), 2);
        Vector3 middle = (left.position + right.position) / 2;
        // The ends lie 3.5 degrees to either side of the wave's direction, so their gap divided by
        // the distance from the wave's origin is 2·tan 3.5°, about 0.122.
        Assert.Equal(2 * Math.Tan(3.5 * Math.PI / 180), Distance(left.position, right.position) / Distance(middle, wave.transform.position), 2);
        var line = wave.GetComponent<LineRenderer>();
        Assert.True(Distance(line.GetPosition(0), left.position) < 0.05f && Distance(line.GetPosition(1), right.position) < 0.05f);
        Transform hitBox = wave.transform.Find("collider");
        Assert.True(Distance(hitBox.position, middle) < 0.05f);
        // The hit box sits midway between the ends, and its depth matches their gap to one
        // decimal.
        Assert.Equal(Distance(left.position, right.position), hitBox.GetComponent<BoxCollider>().size.z, 1);
        Assert.NotEqual(colour, wave.GetComponent<Renderer>().material.color);

        Host.Execute("run 100");
        Assert.Equal(4, All<Projectile>().Length);
        Host.Execute("run 1070");
        // By now 1262 frames have run since the Room loaded, about 21 seconds, so this first wave
        // has been destroyed.
        Assert.DoesNotContain(wave.gameObject, Engine.objects);
    }

    [Fact]
    public void WavesCrossingTheBeerCostLivesUntilTheGameIsOver()
    {
        var beer = Tagged("Player").Find("Beer").gameObject;
        string[] Crossed() => new[] { "Beer3", "Beer2", "Beer1" }.Where(t => Tagged(t).GetComponent<SpriteRenderer>().sprite.name == "crossedBeer").ToArray();
        Host.Execute("run 120 W");
        // The loop stops after 6000 frames at most, or as soon as the game leaves the Room.
        for (int frame = 0; frame < 6000 && SceneManager.activeScene == "Room"; frame++)
        {
            if (!beer.activeSelf)
            {
                // The player steps 0.75 units away from the bar and back, which fetches a new
                // beer.
                Host.Execute("run 15 S");
                Host.Execute("run 15 W");
            }
            Host.Execute("run 1");
            if (beer.activeSelf || SceneManager.activeScene != "Room") continue;
            // Only frames where the beer has just been lost are checked: one or two lives are
            // crossed, Beer3 before Beer2, and no wave hit box is left within 0.75 of the beer.
            Assert.Contains(Crossed().Length, new[] { 1, 2 });
            Assert.Equal(new[] { "Beer3", "Beer2" }.Take(Crossed().Length), Crossed());
            Assert.DoesNotContain(All<ProjectileCollider>(), c => Distance(c.transform.position, beer.transform.position) < 0.75f);
        }
        Host.Execute("run 1");
        Assert.Equal("Game over screen", SceneManager.activeScene);
        // No patron was served, so the game over screen shows a score of 0.
        Assert.Equal("Score\n0", GameObject.Find("ScoreText").GetComponent<Text>().text);
    }

    [Fact]
    public void DifficultyRisesAtScoresThreeAndSix()
    {
        float[] Lifetimes(string emitter) =>
            All<Speaker>().Select(s => s.transform.Find(emitter).GetComponent<WaveEmmiter>().waveLifetime).ToArray();
        // At first only the first and last speakers' middle emitters have a lifetime of 20; at
        // score 3 all four middle emitters do, and at score 6 the middle emitters go to 0 and the
        // side emitters go to 20. One frame is enough for each change.
        Assert.Equal(new float[] { 20, 0, 0, 20 }, Lifetimes("WaveEmitterMiddle"));
        GameOverScreenLogic.score = 3;
        Host.Execute("run 1");
        Assert.All(Lifetimes("WaveEmitterMiddle"), l => Assert.Equal(20, l));
        GameOverScreenLogic.score = 6;
        Host.Execute("run 1");
        Assert.All(Lifetimes("WaveEmitterMiddle"), l => Assert.Equal(0, l));
        Assert.All(Lifetimes("WaveEmitterLeft").Concat(Lifetimes("WaveEmitterRight")), l => Assert.Equal(20, l));
    }

    [Fact]
    public void SpotlightsDriftTurnAndBlendColours()
    {
        var spotlight = All<Spotlight>().First();
        var body = spotlight.GetComponent<Rigidbody>();
        Vector3 velocity = body.velocity, position = spotlight.transform.position;
        Color colour = spotlight.GetComponent<Light>().color;
        Host.Execute("run 60");
        Assert.Equal(spotlight.speed, body.velocity.magnitude, 3);
        // After 60 frames the spotlight still moves at speed 1, its heading has turned by 30
        // degrees (cos 30° ≈ 0.866), it has moved more than 0.9 units, and its colour has changed.
        Assert.Equal(Math.Cos(30 * Math.PI / 180), Vector3.Dot(velocity.normalized, body.velocity.normalized), 2);
        Assert.True(Distance(spotlight.transform.position, position) > 0.9f);
        Assert.NotEqual(colour, spotlight.GetComponent<Light>().color);
    }

    [Fact]
    public void HeartsFollowHealthsRulesOnTheTestButtons()
    {
        string[] Textures() => All<GUITexture>().Select(h => h.texture.name).ToArray();
        Assert.Equal(new[] { (0f, 0f), (58f, 0f), (0f, -58f) }, All<GUITexture>().Select(h => (h.pixelInset.x, h.pixelInset.y)));
        Assert.Equal(new[] { "heart4", "heart4", "heart4" }, Textures());
        Host.Execute("gui Take Damage");
        // One hit leaves every heart showing full; a second hit drops the last heart to heart3.
        Assert.Equal(new[] { "heart4", "heart4", "heart4" }, Textures());
        Host.Execute("gui Take Damage");
        Assert.Equal(new[] { "heart4", "heart4", "heart3" }, Textures());
        Host.Execute("gui Regain Health");
        Assert.Equal(new[] { "heart4", "heart4", "heart4" }, Textures());
        Host.Execute("gui Add Heart");
        // A fourth heart fills the second slot of the second row, at (58, -58), and it shows full.
        Assert.Equal((58f, -58f), (All<GUITexture>()[3].pixelInset.x, All<GUITexture>()[3].pixelInset.y));
        Assert.Equal(4, Textures().Count(t => t == "heart4"));
    }
}
