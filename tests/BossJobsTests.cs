/*
 * Exercises the boss enemies and the switches that start their fights by setting their public
 * fields, stepping the engine stub with Engine.Frame and Engine.Run, and delivering contacts
 * through Engine.Trigger and Engine.Collide. The constructor pins the player and zeroes Push, so
 * positions set by a test hold and a later Push below zero comes from that test's own hit. Boss
 * wires a bar and rock into each boss by reflection, StompThenTouch checks the shared
 * stomp-and-touch rule, and Xs reads where drops landed. Kills are checked a frame later, once
 * queued destroys have run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Bosses and the switches that start their fights, next to the example's player.
/// </summary>
public class BossJobsTests : GameTest
{
    public BossJobsTests()
    {
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        Push = 0;
    }

    /// <summary>
    /// An enemy with its health bar and, where it has one, its Rock.
    /// </summary>
    static T Boss<T>(float x, float y = 0.5f) where T : Component, new()
    {
        // healthB and HealthBar are looked up with no null check, so every T passed here needs
        // public fields of exactly those names, or SetValue throws; Rock goes through ?., which
        // skips types without it. One GameObject serves as healthB and carries the Slider set as
        // HealthBar.
        T boss = Enemy<T>(x, y);
        GameObject bar = new GameObject("HealthBar");
        typeof(T).GetField("healthB").SetValue(boss, bar);
        typeof(T).GetField("HealthBar").SetValue(boss, bar.AddComponent<Slider>());
        typeof(T).GetField("Rock")?.SetValue(boss, new GameObject("Rock"));
        return boss;
    }

    static float[] Xs(string tag)
    {
        // Sorted ascending so the asserted arrays do not depend on the order in which the tagged
        // drops are found.
        return GameObject.FindGameObjectsWithTag(tag).Select(g => g.transform.position.x).OrderBy(x => x).ToArray();
    }

    void StompThenTouch(Component boss, System.Func<int> health, int before)
    {
        // From 1.5 above, a contact is a stomp that must cost exactly 10 health, e.g. 30 to 20;
        // from 0.5 to the left at the same height, it must hurt and push the player left while the
        // boss keeps the health the stomp left.
        player.transform.position = boss.transform.position + new Vector3(0, 1.5f, 0);
        Engine.Trigger(player, boss.gameObject);
        Assert.Equal(before - 10, health());
        int hp = level.manager.HPP;
        Push = 0;
        player.transform.position = boss.transform.position - new Vector3(0.5f, 0, 0);
        Engine.Trigger(player, boss.gameObject);
        Assert.True(Push < 0);
        Assert.True(level.manager.HPP < hp);
        Assert.Equal(before - 10, health());
    }

    [Fact]
    public void HoppingBossWakesWhenItsSwitchIsGoneAndDies()
    {
        Follow boss = Boss<Follow>(3);
        boss.upSpeed = 5;
        boss.speed = 2;
        boss.rateJump = 1;
        boss.rateAtack = 0.5f;
        boss.enemyHealth = 30;
        boss.scoreValue = 25;
        boss.Death = Prefab("Death");
        boss.intBoss = new GameObject("Switch");
        Engine.Run(0.5f);
        Assert.True(boss.onGround);
        Assert.Equal(30f, boss.HealthBar.value);
        // Destroying intBoss wakes the boss: within 0.1 s it must have jumped at upSpeed 5, moved
        // left of its start at 3 and flipped its scale to -1.
        Object.Destroy(boss.intBoss);
        Engine.Run(0.1f);
        Assert.False(boss.onGround);
        Assert.Equal(5f, boss.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(boss.transform.position.x < 3);
        Assert.Equal(-1f, boss.transform.localScale.x);
        Engine.Collide(boss.gameObject, level.ground);
        Assert.True(boss.onGround);
        StompThenTouch(boss, () => boss.enemyHealth, 30);
        // 30 less the stomp's 10 leaves 20, so this empties it; a frame later the rock and bar
        // must go with it, with one Death and the set scoreValue of 25.
        Shoot(boss, 20);
        Engine.Frame();
        Assert.False(boss);
        Assert.False(boss.Rock);
        Assert.False(boss.healthB);
        Assert.Equal(1, Count("Death"));
        Assert.Equal(25, level.purse.score);
    }

    [Fact]
    public void RockDroppingBossAttacksOnceItsSwitchActivatesIt()
    {
        CicloScript boss = Boss<CicloScript>(3);
        // Inactive, the boss must not start during the 0.5 s run; only activation, a frame and a
        // landing set it jumping at 5 toward the left.
        boss.gameObject.SetActive(false);
        boss.enemyAtack = true;
        boss.upSpeed = 5;
        boss.speed = 2;
        boss.Rate = 2;
        boss.altura = 4;
        boss.enemyHealth = 2;
        boss.Objeto = Prefab("Drop");
        Engine.Run(0.5f);
        boss.gameObject.SetActive(true);
        Engine.Frame();
        Engine.Collide(boss.gameObject, level.ground);
        Engine.Frame();
        Assert.Equal(5f, boss.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(boss.transform.position.x < 3);
        Assert.Equal(0, Count("Drop"));
        // The first wave is expected after about 0.5 s: three drops at x -3, 0 and 3, each at
        // altura 4 above the player; 1.5 s later the count is still 3.
        Engine.Run(0.5f);
        Assert.Equal(new[] { -3f, 0f, 3f }, Xs("Drop"));
        Assert.Equal(player.transform.position.y + 4, GameObject.FindGameObjectWithTag("Drop").transform.position.y);
        Engine.Run(1.5f);
        Assert.Equal(3, Count("Drop"));
        Shoot(boss, 2);
        Engine.Frame();
        Assert.False(boss);
        Assert.False(boss.healthB);
        Assert.Equal(10, level.purse.score);
    }

    [Fact]
    public void LandingBossDropsFiveRocksOnEachLanding()
    {
        CicloScrpit2 boss = Boss<CicloScrpit2>(3);
        boss.upSpeed = 5;
        boss.speed = 2;
        boss.rateJump = 1;
        boss.visionRadius = 5;
        boss.enemyHealth = 30;
        boss.rateAtack = 0.5f;
        boss.yOffset = 1;
        boss.altura = 6;
        boss.Objeto = Prefab("Drop");
        Engine.Frame();
        Assert.False(boss.onGround);
        Engine.Frame();
        Assert.True(boss.transform.position.x < 3);
        Assert.Equal(-1f, boss.transform.localScale.x);
        // Each landing, delivered here by Engine.Collide, must drop five rocks 2 apart from -4 to
        // 4.
        Engine.Collide(boss.gameObject, level.ground);
        Assert.True(boss.onGround);
        Assert.Equal(new[] { -4f, -2f, 0f, 2f, 4f }, Xs("Drop"));
        StompThenTouch(boss, () => boss.enemyHealth, 30);
        // 30 less the stomp's 10 less 5 gives the asserted 15, which shows Shoot lowers health by
        // its second argument; the next 15 ends it.
        Shoot(boss, 5);
        Assert.Equal(15, boss.enemyHealth);
        Shoot(boss, 15);
        Engine.Frame();
        Assert.False(boss);
        Assert.False(boss.Rock);
        Assert.False(boss.healthB);
        Assert.Equal(10, level.purse.score);
    }

    [Fact]
    public void DragonJumpsCloseAndFiresFiveShotsFromRangeOnceShot()
    {
        DragoEnemy drago = Boss<DragoEnemy>(3);
        drago.upSpeed = 5;
        drago.rateJump = 1;
        drago.visionRadius = 4;
        drago.enemyHealth = 40;
        drago.rateAtack = 0.3f;
        drago.yOffset = 1;
        drago.altura = 5;
        drago.tiempo = 0.2f;
        drago.Objeto = Prefab("Drop");
        drago.ShootEnemyPosition = drago.transform;
        drago.ShootEnemy = Prefab("EnemyShot");
        drago.ShootEnemy.AddComponent<Rigidbody2D>().isKinematic = true;
        drago.ShootEnemy.AddComponent<ShootEnemy>();
        Engine.Frame();
        Assert.False(drago.onGround);
        Assert.Equal(new[] { -4f, 0f, 4f }, Xs("Drop"));
        Engine.Collide(drago.gameObject, level.ground);
        // At x -10 the player is 13 from the dragon at 3, outside visionRadius 4; after a shot for
        // 10 it must switch to Atack2 and fire five EnemyShot copies in 3 s.
        player.transform.position = new Vector3(-10, 0.5f, 0);
        Shoot(drago, 10);
        Assert.True(drago.GetComponent<Animator>().GetBool("Atack2"));
        Engine.Run(3f);
        Assert.Equal(5, Count("EnemyShot"));
        StompThenTouch(drago, () => drago.enemyHealth, 30);
        Shoot(drago, 20);
        Engine.Frame();
        Assert.False(drago);
        Assert.False(drago.Rock);
        Assert.Equal(10, level.purse.score);
    }

    [Fact]
    public void BlackGhostDropsRocksOnceAttackingAndWhiteGhostHealsIt()
    {
        GhostBlack black = Boss<GhostBlack>(3, 4);
        black.Rate = 1;
        black.altura = 5;
        black.enemyHealth = 100;
        black.Objeto = Prefab("Drop");
        black.Death = Prefab("Death");
        GhostWhite white = Enemy<GhostWhite>(5, 4);
        white.Rate = 1;
        white.GhostBlack = black.gameObject;
        white.Sanacion = new GameObject("Sanacion");
        white.Objeto = Prefab("Heal");
        // Not attacking, the black ghost drops nothing, while the white ghost at Rate 1 heals it
        // once in 1 s, 100 to 110, leaving one Heal.
        Engine.Run(1f);
        Assert.Equal(0, Count("Drop"));
        Assert.Equal(110, black.enemyHealth);
        Assert.Equal(1, Count("Heal"));
        // At 150 and attacking, one frame drops three rocks; the count holds through 1.5 s,
        // reaches 6 by 2.5 s, and health stays at 150 throughout.
        black.enemyHealth = 150;
        black.enemyAtack = true;
        Engine.Frame();
        Assert.Equal(3, Count("Drop"));
        Engine.Run(1.5f);
        Assert.Equal(3, Count("Drop"));
        Engine.Run(1f);
        Assert.Equal(6, Count("Drop"));
        Assert.Equal(150, black.enemyHealth);
        Shoot(black, 10);
        Assert.True(black.GetComponent<Animator>().GetBool("Hit"));
        // 150 less 10 less 140 reaches 0; the white ghost is expected gone one frame after the
        // black one.
        Shoot(black, 140);
        Engine.Frame();
        Assert.False(black.Rock);
        Assert.False(black.healthB);
        Assert.Equal(1, Count("Death"));
        Assert.Equal(10, level.purse.score);
        Engine.Frame();
        Assert.False(white);
    }

    [Fact]
    public void StompZoneBouncesThePlayerAndHurtsTheTyranosaur()
    {
        Tyranosaur rex = new GameObject("Rex").AddComponent<Tyranosaur>();
        rex.enemyHealth = 20;
        GameObject zone = Make("StompZone", x: 1);
        zone.AddComponent<JumpHealth>().Daño = 10;
        Engine.Frame();
        player.transform.position = new Vector3(1, 0.5f, 0);
        // Contact at the zone's own height must leave the rex unhurt; from 1.5 above, each Stay
        // bounces the player, and two such contacts must take all 20 health.
        Engine.Collide(zone, player, "Stay");
        Assert.Equal(20, rex.enemyHealth);
        player.transform.position = new Vector3(1, 1.5f, 0);
        Engine.Collide(zone, player, "Stay");
        Assert.True(level.controller.jump);
        Engine.Collide(zone, player, "Stay");
        Engine.Frame();
        Assert.False(rex);
    }

    [Fact]
    public void BossSwitchesShowTheBarStartTheFightMoveTheSpawnAndFireOnce()
    {
        GameObject Hidden(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }
        GhostBlack ghost = Boss<GhostBlack>(20);
        // Bars and enemies start inactive, so the final asserts show each switch turned its own
        // one on.
        var bars = new[] { Hidden("HB"), Hidden("HE1"), Hidden("HE2"), Hidden("HE3"), Hidden("HE4") };
        var enemies = new[] { Hidden("Enemy1"), Hidden("Enemy4") };
        var bodies = new[] { Make("Gate2"), Make("Gate3"), Make("Gate4") };
        foreach (GameObject body in bodies)
        {
            body.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
        var on = Make("On", x: 1).AddComponent<InteruptorBoss>();
        on.HB = bars[0];
        var on1 = Make("On1", x: 1).AddComponent<InteruptorBoss1>();
        on1.HE = bars[1];
        on1.enemy = enemies[0];
        on1.spawn = level.spawn;
        on1.Sx = 5;
        var on2 = Make("On2", x: 1).AddComponent<InterruptorBoss2>();
        on2.HE = bars[2];
        on2.enemy = ghost.gameObject;
        on2.obj = bodies[0];
        on2.spawn = level.spawn;
        var down = Make("Down", x: 1).AddComponent<DownStatic>();
        down.HE = bars[3];
        down.obj = bodies[1];
        down.spawn = level.spawn;
        var down2 = Make("Down2", x: 1).AddComponent<DownStatic2>();
        down2.HE = bars[4];
        down2.enemy = enemies[1];
        down2.obj = bodies[2];
        down2.spawn = level.spawn;
        down2.Sy = 7;
        Component[] switches = { on, on1, on2, down, down2 };
        Engine.Frame();
        foreach (Component s in switches.Take(4))
        {
            Engine.Trigger(player, s.gameObject);
        }
        // After the first four switches the spawn is expected at (26.6, -8.6, 0); DownStatic2 then
        // places it at (0, 7, 0), taking y from its Sy.
        Assert.Equal(new Vector3(26.6f, -8.6f, 0), level.spawn.transform.position);
        Engine.Trigger(player, down2.gameObject);
        Assert.Equal(new Vector3(0, 7, 0), level.spawn.transform.position);
        // A frame later every switch must be destroyed, so each fires once, while the gates turned
        // from Static to Dynamic and the ghost wired through on2 is attacking.
        Engine.Frame();
        Assert.All(bars.Concat(enemies), g => Assert.True(g.activeSelf));
        Assert.All(bodies, g => Assert.Equal(RigidbodyType2D.Dynamic, g.GetComponent<Rigidbody2D>().bodyType));
        Assert.True(ghost.enemyAtack);
        Assert.All(switches, s => Assert.False(s));
    }
}
