/*
 * Covers the player's controller, health manager and pickups on the base level. Tests place
 * hazards, platforms, water and pickups by the player and send triggers or collisions through
 * Engine. They read back the controller's flags, the manager's health, lives, ammo and timers, the
 * purse's coins, and what PlayerPrefs saved. Timed effects are checked on both sides of their wait
 * with Engine.Run.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The player's jobs beyond the ones the example plays.
/// </summary>
public class PlayerJobsTests : GameTest
{
    GameObject Hazard(int damage, float x)
    {
        // Unlike GameTest.Enemy, the hazard is only an Enemy-tagged object whose EnemyManager
        // carries the contact damage, with no body, animator or sound.
        GameObject hazard = Make("Hazard", "Enemy", x, 0.5f);
        hazard.AddComponent<EnemyManager>().DamageMon = damage;
        return hazard;
    }

    [Fact]
    public void GroundCheckGroundsOnGround2AndRidesAPlatformUntilLeavingIt()
    {
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        GameObject platform = Make("Platform", "Platform", 0, 0);
        // Landing on a "Platform" grounds the player and carries it along: moving the platform 2
        // units moves the player to x 2. Leaving the platform unparents and ungrounds the player.
        // A "Ground2" object grounds the player on Stay.
        Engine.Collide(level.feet, platform);
        Assert.True(level.controller.grounded);
        platform.transform.position += new Vector3(2, 0, 0);
        Assert.Equal(2f, player.transform.position.x, 3);
        Engine.Collide(level.feet, platform, "Exit");
        Assert.Null(player.transform.parent);
        Assert.False(level.controller.grounded);
        Engine.Collide(level.feet, Make("Ledge", "Ground2"), "Stay");
        Assert.True(level.controller.grounded);
    }

    [Fact]
    public void ShootingNeedsAmmoAndBulletsBurstOnHitsAndExpire()
    {
        Animator anim = level.playerChild.GetComponent<Animator>();
        // With one ammo, the first shot sets isShooting. The second call, 0.4 s later, has no
        // ammo, clears the flag and fires nothing, so one Bullet exists.
        level.manager.ammo = 1;
        level.controller.PlayerShooting();
        Assert.True(anim.GetBool("isShooting"));
        Engine.Run(0.4f);
        level.controller.PlayerShooting();
        Assert.False(anim.GetBool("isShooting"));
        Assert.Equal(1, Count("Bullet"));
        GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
        // A bullet that hits the ground hides its sprite and collider and leaves a Timer. The
        // bullet is gone after 1.2 s.
        Engine.Trigger(bullet, level.ground);
        Assert.False(bullet.GetComponent<SpriteRenderer>().enabled);
        Assert.False(bullet.GetComponent<BoxCollider2D>().enabled);
        Assert.NotNull(Object.FindObjectOfType<Timer>());
        Engine.Run(1.2f);
        Assert.False(bullet);
    }

    [Fact]
    public void EnemyContactHurtsOncePerDamageRateAndKnockbackStopsTheControls()
    {
        GameObject hazard = Hazard(1, 1);
        // Enter and an immediate Stay cost one point together. Only after 1.1 s does another Stay
        // hit again.
        Engine.Trigger(player, hazard);
        Engine.Trigger(player, hazard, "Stay");
        Assert.Equal(4, level.manager.HPP);
        Engine.Run(1.1f);
        Engine.Trigger(player, hazard, "Stay");
        Assert.Equal(3, level.manager.HPP);

        // The knockback pushes x velocity below zero. Holding right for 0.5 s still leaves x below
        // 0, because the controls are off while Hit is set. After 0.4 s more, movement is back and
        // hit is cleared.
        level.controller.EnemyKnockBack(1f);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
        level.Hold(level.right, 0.5f);
        Assert.True(player.transform.position.x < 0);
        Assert.True(level.playerChild.GetComponent<Animator>().GetBool("Hit"));
        Engine.Run(0.4f);
        Assert.True(level.controller.movement);
        Assert.False(level.controller.hit);
    }

    [Fact]
    public void DeathRespawnsWithALifeLessAndTheLastLifeEndsTheGame()
    {
        level.spawn.transform.position = new Vector3(-3, 0.5f, 0);
        // The spawn is moved to -3, and a damage-5 hazard kills the player. After 1.1 s the player
        // is back there with a life less, full health of 5, "X2" shown and the bar refilled.
        Engine.Trigger(player, Hazard(5, 1));
        Engine.Run(1.1f);
        Assert.Equal(-3f, player.transform.position.x, 1);
        Assert.Equal(2, level.manager.Vida);
        Assert.Equal(5, level.manager.HPP);
        Assert.Equal("X2", level.lifeText.text);
        Assert.Equal(5f, level.healthBar.value);
        Assert.Equal(5f, level.healthBar.maxValue);

        // On the last life, a death shows game over, stops time, shows the "video" ad and destroys
        // the player.
        level.manager.Vida = 1;
        Engine.Trigger(player, Hazard(5, -3));
        Engine.Frame();
        Assert.True(level.gameOver.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("video", Advertisement.showing);
        Assert.False(player);
    }

    [Fact]
    public void WaterDrownsThePlayerBackToTheSpawn()
    {
        level.spawn.transform.position = new Vector3(-3, 0.5f, 0);
        // Touching "Water" turns the controller off at once. By 2.1 s the controller is on again
        // at the spawn, with one life fewer and full health.
        Engine.Trigger(player, Make("Water", "Water", 1, 0));
        Assert.False(level.controller.enabled);
        Engine.Run(2.1f);
        Assert.True(level.controller.enabled);
        Assert.Equal(-3f, player.transform.position.x, 1);
        Assert.Equal(2, level.manager.Vida);
        Assert.Equal(5, level.manager.HPP);
    }

    [Fact]
    public void DoubleCoinsAddTwoUntilTheirTimerRunsOut()
    {
        level.manager.DoubleCoin = true;
        Engine.Trigger(player, level.coin);
        Assert.Equal(2, level.purse.coins);
        // Pushing the manager's Timer far up ends the double coins within one frame.
        level.manager.Timer = 999.99f;
        Engine.Frame();
        Assert.False(level.manager.DoubleCoin);
    }

    [Fact]
    public void CoinsScoreAndAmmoAreSavedAtSceneEndButNotOnRestart()
    {
        level.purse.coins = 7;
        level.purse.score = 20;
        level.manager.ammo = 4;
        // Loading Level1 saves coins and score to PlayerPrefs. A new Level then starts with those
        // coins and the old ammo.
        SceneManager.LoadScene("Level1");
        Engine.Frame();
        Assert.Equal(7, PlayerPrefs.GetInt("coins"));
        Assert.Equal(20, PlayerPrefs.GetInt("score"));

        Level next = new Level();
        Engine.Frame();
        Assert.Equal(7, next.purse.coins);
        Assert.Equal(4, next.manager.ammo);
        next.purse.coins = 1;
        // With Buttons.restart set, the load saves nothing: the key stays 7 though the purse holds
        // 1.
        Buttons.restart = true;
        SceneManager.LoadScene("Level1");
        Engine.Frame();
        Assert.Equal(7, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void MagnetPickupPullsNearbyCoinsFor25Seconds()
    {
        GameObject magnet = Make("Magnet", "Untagged", 2, 0.5f);
        // The first touch leaves the magnet untagged. Only a touch after its 0.5 s Timer tags it
        // "Magnet", and a Step with the player on it then picks it up and destroys it.
        magnet.AddComponent<TagMagnet>().Timer = 0.5f;
        GameObject near = Make("Coin", "Coin", 4.5f, 0.5f);
        GameObject far = Make("Coin", "Coin", 9, 0.5f);
        Engine.Trigger(player, magnet);
        Engine.Run(0.6f);
        Assert.Equal("Untagged", magnet.tag);
        Engine.Trigger(player, magnet);
        Assert.Equal("Magnet", magnet.tag);
        player.transform.position = magnet.transform.position;
        level.Step();
        Assert.True(level.purse.coinMag);
        Assert.False(magnet);
        level.Run(0.1f);
        // From the player at x 2, the coin 2.5 away moves from 4.5 to 3.5 in 0.1 s. The coin 7
        // away stays at 9. The pull ends after 25 s.
        Assert.Equal(3.5f, near.transform.position.x, 1);
        Assert.Equal(9f, far.transform.position.x);
        level.Run(25f);
        Assert.False(level.purse.coinMag);
    }

    [Fact]
    public void AmmoAndHealthPickupsNeedASecondTouchAfterTheirTimer()
    {
        GameObject heal = Make("Heal", "Untagged", 8, 0.5f);
        heal.AddComponent<HealtCofre>().Timer = 0.5f;
        level.manager.HPP = 3;
        // Each pickup survives the touch that starts its timer and is removed by a touch after it.
        // Ammo ends at 10, and health goes from 3 to 4.
        foreach (GameObject pickup in new[] { level.ammo, heal })
        {
            Engine.Trigger(player, pickup);
            Engine.Run(0.6f);
            Assert.True(pickup);
            Engine.Trigger(player, pickup);
            Engine.Frame();
            Assert.False(pickup);
        }
        Assert.Equal(10, level.manager.ammo);
        Assert.Equal(4, level.manager.HPP);
    }

    [Fact]
    public void ClimbZoneShowsItsButtonAndLiftsWhileClimbing()
    {
        GameObject zone = Make("Ladder", "Untagged", 0, 0.5f);
        Subir climb = zone.AddComponent<Subir>();
        climb.speed = 3;
        climb.Button = new GameObject("ClimbButton");
        climb.Button.SetActive(false);
        Animator anim = level.playerChild.GetComponent<Animator>();
        Engine.Frame();
        // Staying in the zone shows the climb button. After Subir, a Stay sets upward speed to the
        // zone's speed of 3 and turns on UP. ExitSubir turns UP off, and leaving the zone clears
        // SubirP and hides the button.
        Engine.Trigger(player, zone, "Stay");
        Assert.True(climb.Button.activeSelf);
        level.controller.Subir();
        Engine.Trigger(player, zone, "Stay");
        Assert.Equal(3f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(anim.GetBool("UP"));
        level.controller.ExitSubir();
        Assert.False(anim.GetBool("UP"));
        level.controller.Subir();
        Engine.Trigger(player, zone, "Exit");
        Assert.False(level.controller.SubirP);
        Assert.False(climb.Button.activeSelf);
    }
}
