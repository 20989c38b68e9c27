/*
 * Checks the level's objects by building each one by hand on a fresh level. Each test adds the
 * bodies, renderers and components the script uses, then sets its public fields. It then drives
 * collisions, triggers and game time through Engine and checks body types, positions, renderer
 * state and spawned copies. Waits are chosen on both sides of each delay, so one check shows
 * nothing happens early and the next shows it has happened by then.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The level's objects: blocks, platforms, props, chests, scrolling textures and timers.
/// </summary>
public class LevelObjectsTests : GameTest
{
    /// <summary>
    /// Adds a Rigidbody2D with the given body type, so that each test chooses whether the object
    /// starts Static, Kinematic or Dynamic.
    /// </summary>
    static Rigidbody2D Body(GameObject go, RigidbodyType2D type)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.bodyType = type;
        return body;
    }

    [Fact]
    public void BlockFallsUnderWeightBreaksOnGroundAndComesBack()
    {
        // The block sits at y 3 with Fall 1 and Resp 2. The checks below line up with these as
        // seconds: it falls between 0.9 s and 1.2 s of weight, and it is back by 2.1 s after
        // breaking.
        GameObject rock = Make("Block", "Untagged", 0, 3);
        Rigidbody2D body = Body(rock, RigidbodyType2D.Static);
        rock.AddComponent<SpriteRenderer>();
        Block block = rock.AddComponent<Block>();
        block.Fall = 1;
        block.Resp = 2;
        block.yOffS = 0.5f;
        block.RockDestroy = Prefab("RockDestroy");
        Engine.Frame();
        // Neither of these two contacts starts a fall, as the static check after 1.5 s shows. The
        // first has the player at 3.4, under 3 + yOffS = 3.5; the second is made on layer 5.
        player.transform.position = new Vector3(0, 3.4f, 0);
        Engine.Collide(rock, player, "Stay");
        player.transform.position = new Vector3(0, 4, 0);
        player.layer = 5;
        Engine.Collide(rock, player, "Stay");
        Engine.Run(1.5f);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        // Layer 0 at y 4 is a contact that counts. The block is still static at 0.9 s and below 3
        // after another 0.3 s.
        player.layer = 0;
        player.transform.position = new Vector3(0, 4, 0);
        Engine.Collide(rock, player, "Stay");
        Engine.Run(0.9f);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Engine.Run(0.3f);
        float firstFall = rock.transform.position.y;
        Assert.True(firstFall < 3);
        // Touching the ground spawns one RockDestroy copy, which Prefab tagged so that Count finds
        // it. It also hides the sprite and turns off the collider without destroying the block.
        Engine.Collide(rock, level.ground, "Stay");
        Assert.Equal(1, Count("RockDestroy"));
        Assert.False(rock.GetComponent<SpriteRenderer>().enabled);
        Assert.False(rock.GetComponent<BoxCollider2D>().enabled);
        // After 2.1 s the block is back at exactly y 3, static and visible.
        Engine.Run(2.1f);
        Assert.Equal(3f, rock.transform.position.y);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.True(rock.GetComponent<SpriteRenderer>().enabled);
        // A second fall of the same length reaches the first fall's height, to one decimal place.
        // The respawn therefore restores the block's whole starting state.
        player.transform.position = new Vector3(0, 4, 0);
        Engine.Collide(rock, player, "Stay");
        Engine.Run(1.2f);
        Assert.Equal(firstFall, rock.transform.position.y, 1);
    }

    [Fact]
    public void PlatformsFallAndReturnMoveBackAndForthAndShowThroughWhenEntered()
    {
        GameObject falling = Make("FallPlatform", "Platform", 0, 0);
        Rigidbody2D body = Body(falling, RigidbodyType2D.Kinematic);
        FallPlatform fall = falling.AddComponent<FallPlatform>();
        fall.fallDelay = 0.5f;
        fall.respawnDelaey = 1;
        GameObject moving = Make("PlatformMovil", "Platform", 10, 0);
        PlatformMovil move = moving.AddComponent<PlatformMovil>();
        move.speed = 2;
        move.target = new GameObject("Target").transform;
        move.target.parent = moving.transform;
        move.target.position = new Vector3(12, 0, 0);
        GameObject hidden = Make("Hidden", "Untagged", 20, 0);
        hidden.AddComponent<SpriteRenderer>();
        hidden.AddComponent<POcultas>();
        Engine.Frame();
        // A plain collision starts the fall. The platform is still kinematic at 0.4 s, past the
        // 0.5 s fallDelay it has dropped, and its collider has become a trigger.
        Engine.Collide(falling, player);
        Engine.Run(0.4f);
        Assert.True(body.isKinematic);
        Engine.Run(0.4f);
        Assert.True(falling.transform.position.y < 0);
        Assert.True(falling.GetComponent<BoxCollider2D>().isTrigger);
        // After 1.6 s in all, which is past the delay plus respawnDelaey, the platform is back at
        // y 0: kinematic, still and solid again.
        Engine.Run(0.8f);
        Assert.Equal(0f, falling.transform.position.y);
        Assert.True(body.isKinematic);
        Assert.Equal(0f, body.velocity.y);
        Assert.False(falling.GetComponent<BoxCollider2D>().isTrigger);
        // The moving platform has run for the same 1.6 s. Its x lies between 10.5 and 11, then 0.5
        // s later between 10.05 and 10.5, so it is heading back from the target toward its start.
        Assert.InRange(moving.transform.position.x, 10.5f, 11f);
        Engine.Run(0.5f);
        Assert.InRange(moving.transform.position.x, 10.05f, 10.5f);
        // Entering the hidden object's trigger halves its sprite's alpha, and leaving it restores
        // 1.
        Engine.Trigger(player, hidden);
        Assert.Equal(0.5f, hidden.GetComponent<SpriteRenderer>().color.a);
        Engine.Trigger(player, hidden, "Exit");
        Assert.Equal(1f, hidden.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void PropsTurnStaticOnGroundBounceAndOpenTheDoor()
    {
        GameObject crate = Make("Crate");
        Rigidbody2D crateBody = Body(crate, RigidbodyType2D.Dynamic);
        crate.AddComponent<Static2d>();
        // The ball has gravity off and velocidadInicial 2. After 0.5 s each velocity component is
        // expected to be 1, to three places.
        GameObject ball = Make("Ball", "Untagged", 5, 5);
        Rigidbody2D ballBody = Body(ball, RigidbodyType2D.Dynamic);
        ballBody.gravityScale = 0;
        ball.AddComponent<Botar>().velocidadInicial = 2;
        GameObject door = Make("Gate", "Untagged", 8, 0);
        Rigidbody2D doorBody = Body(door, RigidbodyType2D.Dynamic);
        doorBody.gravityScale = 0;
        OpenDoor open = door.AddComponent<OpenDoor>();
        open.Door = new GameObject("Door");
        Engine.Run(0.5f);
        Assert.Equal(1f, ballBody.velocity.x, 3);
        Assert.Equal(1f, ballBody.velocity.y, 3);
        Engine.Collide(crate, level.ground);
        Assert.Equal(RigidbodyType2D.Static, crateBody.bodyType);
        // A player touching the gate gives its body gravity 1. One frame later the linked Door
        // object has been destroyed.
        Engine.Collide(door, player);
        Engine.Frame();
        Assert.Equal(1f, doorBody.gravityScale);
        Assert.False(open.Door);
    }

    [Fact]
    public void ChestOpensOnceDropsItsItemAndGoesAway()
    {
        GameObject chest = Make("Chest", "Untagged", 1, 0.5f);
        chest.AddComponent<AudioSource>();
        chest.AddComponent<Animator>().enabled = false;
        Cofre cofre = chest.AddComponent<Cofre>();
        cofre.CofreLife = 1;
        cofre.Obj = Prefab("Item");
        // Two touches still give one Item, so the chest opens only once. It is still there at 0.9
        // s and gone by 1.1 s, in line with CofreLife 1.
        Engine.Trigger(player, chest);
        Engine.Trigger(player, chest);
        Assert.True(chest.GetComponent<AudioSource>().isPlaying);
        Assert.True(chest.GetComponent<Animator>().enabled);
        Assert.Equal(1, Count("Item"));
        Engine.Run(0.9f);
        Assert.True(chest);
        Engine.Run(0.2f);
        Assert.False(chest);
    }

    [Fact]
    public void WaterScrollsOnYAndBackgroundOnXWithGameTime()
    {
        GameObject water = new GameObject("Water");
        water.AddComponent<SpriteRenderer>();
        water.AddComponent<Aqua>().speed = 0.5f;
        GameObject sky = new GameObject("Sky");
        sky.AddComponent<SpriteRenderer>();
        sky.AddComponent<BackGround>().speed = 0.5f;
        Engine.Run(2.5f);
        // The expected value is Time.time * 0.5 wrapped to 0..1. For example, Time.time 2.5 gives
        // 1.25 % 1 = 0.25, inside the checked range. Water moves only its y offset and the sky
        // only its x offset.
        float expected = Time.time * 0.5f % 1;
        Vector2 flow = water.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        Vector2 drift = sky.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        Assert.InRange(expected, 0.2f, 0.3f);
        Assert.Equal(new[] { 0f, expected, expected, 0f }, new[] { flow.x, flow.y, drift.x, drift.y });
    }

    [Fact]
    public void TimersRemoveTheirObjectInGameTimeAndCoinsShineAtRandom()
    {
        GameObject remains = new GameObject("Remains");
        remains.AddComponent<MonsterDeath>().time = 1;
        GameObject spark = new GameObject("Spark");
        spark.AddComponent<Timer>().time = 1;
        GameObject coin = new GameObject("Coin");
        Animator shine = coin.AddComponent<Animator>();
        shine.enabled = false;
        coin.AddComponent<CoinManager>();
        // Half a second of normal time is followed by 2 s at timeScale 0, and both objects
        // survive. This shows that their time counts scaled game time. Another 0.6 s at scale 1
        // makes 1.1 s of game time, and both are gone.
        Engine.Run(0.5f);
        Time.timeScale = 0;
        Engine.Run(2f);
        Assert.True(remains);
        Assert.True(spark);
        Time.timeScale = 1;
        Engine.Run(0.6f);
        Assert.False(remains);
        Assert.False(spark);
        // CoinManager turns the shine on at random, so the loop runs frames until it is on, up to
        // a limit of 1500.
        for (int i = 0; i < 1500 && !shine.enabled; i++)
        {
            Engine.Frame();
        }
        Assert.True(shine.enabled);
    }
}
