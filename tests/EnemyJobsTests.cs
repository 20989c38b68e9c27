/*
 * Exercises the ordinary enemies and the hazards the same way: public fields are tuned, the engine
 * stub is stepped, and contacts come through Engine.Trigger and Engine.Collide. The constructor
 * pins the player and zeroes Push, and loops reset Push before each contact, so every check for
 * Push below zero belongs to one hit. Durations are picked to fall between events, e.g. 0.6 s of a
 * 0.5 s rate catches two spawns. Kills made through Destroy are checked only after a frame.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies and hazards, next to the example's player.
/// </summary>
public class EnemyJobsTests : GameTest
{
    public EnemyJobsTests()
    {
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        Push = 0;
    }

    [Fact]
    public void WalkerBuildsSpeedTurnsWhenBlockedAndHurtsOnTouch()
    {
        Rigidbody2D body = level.enemy.GetComponent<Rigidbody2D>();
        level.enemy.GetComponent<EnemyController>().maxSpeed = 3;
        // After 0.5 s the walker is expected between -1.2 and -1.6 on x, still building toward
        // maxSpeed 3, which it reaches within 3 s more.
        Engine.Run(0.5f);
        // Resting at the start counts as blocked, so it sets off the other way.
        Assert.InRange(body.velocity.x, -1.6f, -1.2f);
        Assert.Equal(1f, level.enemy.transform.localScale.x);
        Engine.Run(3f);
        Assert.Equal(-3f, body.velocity.x, 1);
        // Zeroing the velocity makes the next frame see it as blocked, so it must reverse to
        // positive x and flip its scale to -1.
        body.velocity = new Vector2(0, 0);
        Engine.Frame();
        Assert.True(body.velocity.x > 0);
        Assert.Equal(-1f, level.enemy.transform.localScale.x);
        Engine.Trigger(player, level.enemy);
        Assert.True(Push < 0);
        // PlayerManager takes the DamageMon for the Enemy tag as well.
        Assert.Equal(3, level.manager.HPP);
    }

    [Fact]
    public void PatrolsWalkBetweenTheirPointsChaseInSightAndDieToBullets()
    {
        EnemyNormal normal = Enemy<EnemyNormal>(11);
        normal.startPoint = Make("Start", x: 10, y: 0.5f);
        normal.endPoint = Make("End", x: 12, y: 0.5f);
        normal.enemySpeed = 2;
        normal.SpeedAtack = 1;
        normal.visionRadius = 3;
        normal.enemyHealth = 2;
        normal.animDelay = 0.5f;
        MTEnemy mt = Enemy<MTEnemy>(21);
        mt.startPoint = Make("Start", x: 20, y: 0.5f);
        mt.endPoint = Make("End", x: 22, y: 0.5f);
        mt.enemySpeed = 2;
        mt.enemyHealth = 1;
        mt.MTDeath = Prefab("MTDeath");
        Component[] both = { normal, mt };
        // Each patrol starts 1 from its end point, which takes 0.5 s at speed 2, so by 0.6 s both
        // have turned; the 2 units back take 1 s more, so at 1.6 s they have turned again and sit
        // within 0.5 past the start.
        Engine.Run(0.6f);
        Assert.All(both, e => Assert.True(e.GetComponent<SpriteRenderer>().flipX));
        Engine.Run(1f);
        Assert.All(both, e => Assert.False(e.GetComponent<SpriteRenderer>().flipX));
        Assert.InRange(normal.transform.position.x, 10f, 10.5f);
        Assert.InRange(mt.transform.position.x, 20f, 20.5f);

        // x 8 is 2 to 2.5 from the normal patrol, inside visionRadius 3, so one frame must start
        // its attack.
        player.transform.position = new Vector3(8, 0.5f, 0);
        Engine.Frame();
        Assert.True(normal.GetComponent<Animator>().GetBool("Atack"));
        foreach (Component e in both)
        {
            Push = 0;
            player.transform.position = e.transform.position - new Vector3(0.5f, 0, 0);
            Engine.Trigger(player, e.gameObject);
            Assert.True(Push < 0);
        }
        Shoot(normal);
        Shoot(normal);
        // A bullet into the dying body scores nothing more.
        Shoot(normal);
        Shoot(mt);
        // Two shots empty enemyHealth 2, and 20 is the two kills at 10 each; the dying body must
        // have DamageMon 0 and last its animDelay of 0.5 s, while the MT goes a frame later,
        // leaving one MTDeath.
        Assert.True(normal.GetComponent<Animator>().GetBool("isDead"));
        Assert.Equal(0, normal.GetComponent<EnemyManager>().DamageMon);
        Assert.Equal(20, level.purse.score);
        Engine.Frame();
        Assert.False(mt);
        Assert.Equal(1, Count("MTDeath"));
        Assert.True(normal);
        Engine.Run(0.5f);
        Assert.False(normal);
    }

    [Fact]
    public void ChaserFollowsInSightReturnsHomeAndDiesToBullets()
    {
        PersecucionSimple chaser = Enemy<PersecucionSimple>(4);
        chaser.visionRadio = 3;
        chaser.speed = 1;
        chaser.enemyHealth = 1;
        chaser.explosion = Prefab("Boom");
        // The chaser must hold at x 4 until the player comes in range; with the player at x 2, 0.5
        // s at speed 1 brings it to 3.5, facing left.
        Engine.Run(0.5f);
        Assert.Equal(4f, chaser.transform.position.x);
        player.transform.position = new Vector3(2, 0.5f, 0);
        Engine.Run(0.5f);
        Assert.Equal(3.5f, chaser.transform.position.x, 1);
        Assert.Equal(-1f, chaser.transform.localScale.x);
        // Out of sight, it must face home at once and cover the 0.5 back to 4 within 0.6 s.
        player.transform.position = new Vector3(-5, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(1f, chaser.transform.localScale.x);
        Engine.Run(0.6f);
        Assert.Equal(4f, chaser.transform.position.x);
        Shoot(chaser);
        Assert.Equal(1, Count("Boom"));
        Assert.Equal(10, level.purse.score);
    }

    [Fact]
    public void PlantFacesThePlayerInSightAndScoresItsValue()
    {
        PlantEnemy plant = Enemy<PlantEnemy>(2);
        plant.visionRadio = 3;
        plant.enemyHealth = 1;
        plant.scoreValue = 5;
        plant.explosion = Prefab("Boom");
        // In sight it must attack and face left without leaving x 2; its scoreValue of 5 is what
        // the kill adds.
        Engine.Frame();
        Assert.True(plant.GetComponent<Animator>().GetBool("Atack"));
        Assert.Equal(-1f, plant.transform.localScale.x);
        Assert.Equal(2f, plant.transform.position.x);
        Shoot(plant);
        Assert.Equal(1, Count("Boom"));
        Assert.Equal(5, level.purse.score);
    }

    [Fact]
    public void JumperLeapsFromTheGroundHomesInAndCanBeStomped()
    {
        SaltoEnemy jumper = Enemy<SaltoEnemy>(2);
        jumper.upSpeed = 5;
        jumper.speed = 2;
        jumper.rateJump = 1;
        jumper.visionRadius = 4;
        jumper.enemyHealth = 25;
        jumper.yOffset = 0.5f;
        jumper.rateAtack = 0.5f;
        jumper.DeathMons = Prefab("DeathMons");
        // It jumps at upSpeed 5 on its first frame and heads left on the second; after landing it
        // is grounded at 0.5 s and airborne again by 1 s.
        Engine.Frame();
        Assert.Equal(5f, jumper.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(jumper.onGround);
        Engine.Frame();
        Assert.True(jumper.transform.position.x < 2);
        Assert.Equal(-1f, jumper.transform.localScale.x);
        Engine.Collide(jumper.gameObject, level.ground);
        Engine.Run(0.5f);
        Assert.True(jumper.onGround);
        Engine.Run(0.5f);
        Assert.False(jumper.onGround);

        // A contact from 1 above is a stomp: 25 drops to 15 and the player bounces; the last 15
        // kills it.
        player.transform.position = jumper.transform.position + new Vector3(0, 1, 0);
        Engine.Trigger(player, jumper.gameObject);
        Assert.Equal(15, jumper.enemyHealth);
        Assert.True(level.controller.jump);
        int hp = level.manager.HPP;
        player.transform.position = jumper.transform.position - new Vector3(0.5f, 0, 0);
        Engine.Trigger(player, jumper.gameObject);
        Assert.True(Push < 0);
        Assert.True(level.manager.HPP < hp);
        Shoot(jumper, 15);
        Assert.Equal(1, Count("DeathMons"));
        Assert.Equal(10, level.purse.score);
    }

    [Fact]
    public void ShotJumperFiresFromRangeUntilThePlayerComesClose()
    {
        SaltoEnemyComodo comodo = Enemy<SaltoEnemyComodo>(10);
        comodo.visionRadius = 4;
        comodo.rateAtack = 0.5f;
        comodo.tiempo = 0.3f;
        comodo.enemyHealth = 5;
        comodo.ShootEnemyPosition = comodo.transform;
        GameObject shot = Prefab("EnemyShot");
        shot.AddComponent<Rigidbody2D>().gravityScale = 0;
        ShootEnemy flight = shot.AddComponent<ShootEnemy>();
        flight.bulletSpeed = 4;
        flight.Objeto = Prefab("Spark");
        comodo.ShootEnemy = shot;
        // Unshot, it fires nothing for 1.2 s; after one hit, 1.2 s yields one to three shots, the
        // first flying left.
        Engine.Run(1.2f);
        Assert.Equal(0, Count("EnemyShot"));
        Shoot(comodo);
        Engine.Run(1.2f);
        int fired = Count("EnemyShot");
        Assert.InRange(fired, 1, 3);
        GameObject first = GameObject.FindGameObjectWithTag("EnemyShot");
        Assert.True(first.GetComponent<Rigidbody2D>().velocity.x < 0);
        // At x 8 the player is 2 from the comodo, inside visionRadius 4, and no further shots may
        // come.
        player.transform.position = new Vector3(8, 0.5f, 0);
        Engine.Run(1.2f);
        Assert.Equal(fired, Count("EnemyShot"));
        // The shot's own contact must push the player back and, a frame later, leave the shot gone
        // and one Spark.
        player.transform.position = first.transform.position - new Vector3(0.5f, 0, 0);
        Engine.Trigger(first, player);
        Engine.Frame();
        Assert.True(Push < 0);
        Assert.False(first);
        Assert.Equal(1, Count("Spark"));
    }

    [Fact]
    public void ContactHazardsKnockThePlayerBack()
    {
        GameObject spikes = Make("Spikes", "Untagged", 1, 0.5f);
        spikes.AddComponent<PinchoScript>();
        GameObject fire = Make("Fire", "Untagged", 1, 0.5f);
        fire.AddComponent<FuegoScript>();
        GameObject thorn = Make("Thorn", "Untagged", 1, 0.5f);
        thorn.AddComponent<knockback>();
        thorn.AddComponent<EnemyManager>().DamageMon = 2;
        GameObject head = Make("Head", "Untagged", 1, 0.5f);
        EnemyDestroy stomp = head.AddComponent<EnemyDestroy>();
        stomp.setS = new GameObject("Body");
        foreach (GameObject hazard in new[] { spikes, fire, thorn, head })
        {
            Push = 0;
            Engine.Trigger(player, hazard);
            Assert.True(Push < 0);
        }
        Assert.Equal(3, level.manager.HPP);
        // From above, the head must set the player's upward velocity to jumpPower and destroy its
        // setS body.
        player.transform.position = new Vector3(1, 2, 0);
        Engine.Frame();
        Push = 0;
        Engine.Trigger(player, head);
        Engine.Frame();
        Assert.Equal(level.controller.jumpPower, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(stomp.setS);
    }

    [Fact]
    public void FallingAndFiredHazardsBurstOnGroundAndPlayer()
    {
        GameObject spawner = new GameObject("Spawner");
        Fireinst fireinst = spawner.AddComponent<Fireinst>();
        fireinst.rateAtack = 0.5f;
        fireinst.Fire = Prefab("Fire");
        // Two Fires in 0.6 s at rateAtack 0.5 means one at once and one at 0.5 s; the spawner is
        // then switched off.
        Engine.Run(0.6f);
        Assert.Equal(2, Count("Fire"));
        spawner.SetActive(false);

        GameObject rock = Make("Rock", "Untagged", 1, 3);
        rock.AddComponent<Rigidbody2D>().gravityScale = 0;
        GameObject pass = Make("Pass", "Untagged", 1, 0.5f);
        pass.AddComponent<CaidaRoca>().roca = rock;
        // The player passing must release the rock by raising its gravityScale from 0 to 2.
        Engine.Trigger(player, pass);
        Assert.Equal(2f, rock.GetComponent<Rigidbody2D>().gravityScale);

        GameObject shot = Make("FireShot", "Untagged", 1, 2);
        shot.AddComponent<Rigidbody2D>().gravityScale = 0;
        FireShot fireShot = shot.AddComponent<FireShot>();
        fireShot.Speed = -3;
        fireShot.Objeto = Prefab("Spark");
        GameObject boulder = Make("Boulder", "Untagged", 1, 2);
        boulder.AddComponent<RockBoss>().objeto = Prefab("Rubble");
        GameObject falling = Make("Falling", "Untagged", 1, 2);
        DestruccionRoca breaks = falling.AddComponent<DestruccionRoca>();
        breaks.vision = new GameObject("Vision");
        breaks.explosion = Prefab("Boom");
        Engine.Frame();
        Assert.Equal(-3f, shot.GetComponent<Rigidbody2D>().velocity.y);
        foreach (GameObject hazard in new[] { shot, boulder })
        {
            Push = 0;
            Engine.Trigger(player, hazard);
            Assert.True(Push < 0);
        }
        // Ground contact must end the falling rock and the boulder, leaving one Boom and one
        // Rubble; with the shot's one Spark, that makes one of each.
        Engine.Trigger(falling, level.ground);
        Engine.Trigger(boulder, level.ground);
        Engine.Frame();
        Assert.False(shot);
        Assert.False(boulder);
        Assert.False(falling);
        Assert.False(breaks.vision);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("Spark"), Count("Rubble"), Count("Boom") });
    }
}
