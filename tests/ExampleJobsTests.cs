/*
 * Checks the example level's basic play on a fresh level from the GameTest base. Each test drives
 * input with Level.Hold, contacts with Engine.Trigger and Engine.Collide, and time with
 * Engine.Frame and Engine.Run. It then reads back positions, velocities, counters and texts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs that the example plays.
/// </summary>
public class ExampleJobsTests : GameTest
{
    [Fact]
    public void OnScreenButtonsWalkAndTurnThePlayer()
    {
        // Gravity is off so that only the held buttons move the player. The checks imply about two
        // units per second: one second right reaches x 2, and half a second left comes back to 1,
        // to one decimal place.
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        level.Hold(level.right, 1f);
        Assert.Equal(2f, player.transform.position.x, 1);
        // The sign of localScale.x gives the facing: 1 after walking right, -1 after walking left.
        Assert.Equal(1f, player.transform.localScale.x);
        level.Hold(level.left, 0.5f);
        Assert.Equal(1f, player.transform.position.x, 1);
        Assert.Equal(-1f, player.transform.localScale.x);
    }

    [Fact]
    public void CoinPickupAddsOneAndRemovesTheCoin()
    {
        Engine.Trigger(player, level.coin);
        Engine.Frame();
        Assert.Equal(1, level.purse.coins);
        // For a UnityEngine.Object, Assert.False passes once the object has been destroyed,
        // because Unity's bool conversion is false for destroyed objects.
        Assert.False(level.coin);
        Assert.Equal("X 1", level.coinText.text);
    }

    [Fact]
    public void JumpThenOneMoreInTheAirAndNoThirdUntilLanding()
    {
        var body = player.GetComponent<Rigidbody2D>();
        // A "Stay" contact between the feet and the ground grounds the controller, so the first
        // salto is a ground jump. The 6 to 6.5 range is the upward speed every accepted jump
        // gives.
        Engine.Collide(level.feet, level.ground, "Stay");
        level.controller.salto();
        Engine.Frame();
        Assert.InRange(body.velocity.y, 6f, 6.5f);
        // After leaving the ground and 0.3 s in the air, one more salto still gives the full jump
        // speed. The third salto gets less than jumpPower - 1.
        Engine.Collide(level.feet, level.ground, "Exit");
        Engine.Run(0.3f);
        level.controller.salto();
        Engine.Frame();
        Assert.InRange(body.velocity.y, 6f, 6.5f);
        Engine.Run(0.3f);
        level.controller.salto();
        Engine.Frame();
        Assert.True(body.velocity.y < level.controller.jumpPower - 1);
    }

    [Fact]
    public void ShootingFiresOneBulletPerFireRateTowardTheFacing()
    {
        // Two calls right after each other, with two ammo, spend only one. The second call falls
        // inside the fire rate.
        level.manager.ammo = 2;
        level.controller.PlayerShooting();
        level.controller.PlayerShooting();
        Engine.Run(0.2f);
        Assert.Equal(1, level.manager.ammo);
        GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
        // Facing right, the bullet appears right of x 1.5 and is turned to a negative z angle.
        Assert.True(bullet.transform.position.x > 1.5f);
        Assert.True(bullet.transform.rotation.eulerAngles.z < 0);
        Assert.Equal(1, Lanzamiento.damage);
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        // Holding left turns the player. The next bullet, taken as the second one found with the
        // tag, starts to the player's left.
        level.Hold(level.left, 0.2f);
        level.controller.PlayerShooting();
        Engine.Frame();
        bullet = GameObject.FindGameObjectsWithTag("Bullet")[1];
        Assert.True(bullet.transform.position.x < player.transform.position.x);
    }

    [Fact]
    public void StompingTheWalkerRemovesItScoresAndBounces()
    {
        // The player starts 1.2 above the enemy so that the touch is a stomp. It destroys the
        // enemy, adds 10 to the score and bounces the player with jump speed.
        player.transform.position = level.enemy.transform.position + new Vector3(0, 1.2f, 0);
        Engine.Trigger(player, level.enemy);
        Engine.Frame();
        Assert.False(level.enemy);
        Assert.Equal(10, level.purse.score);
        Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.y, 6f, 6.5f);
    }
}
