using UnityEngine;

/// <summary>
/// Plays the level as a player would, with the on-screen buttons, and prints what the game
/// computed at each step.
/// </summary>
public static class Program
{
    static Level level;

    static void Print(string step)
    {
        // A destroyed player prints as position zero.
        Vector3 p = level.player ? level.player.transform.position : Vector3.zero;
        System.Console.WriteLine(step.PadRight(26) + " position " + p + "  coins " + level.purse.coins + "  ammo " + level.manager.ammo
            + "  score " + level.purse.score + "  HP " + level.manager.HPP + "  lives " + level.manager.Vida
            + "  HUD [" + level.coinText.text + " | " + level.ammoText.text + " | " + level.lifeText.text + " | " + level.scoreText.text + "]");
    }

    public static void Main()
    {
        Engine.Reset("Level1");
        level = new Level();
        level.Run(0.1f);
        Print("start");

        level.Hold(level.right, 1.5f);
        Print("walked right to the coin");

        level.controller.salto();
        level.Run(0.3f);
        Print("jumping");
        // Called again while in the air, for the second jump.
        level.controller.salto();
        level.Run(0.2f);
        Print("double jump");
        level.Run(1.5f);
        Print("landed");

        level.Hold(level.right, 2.3f);
        Print("ran over the ammo box");
        level.Run(0.6f);
        level.Hold(level.left, 0.6f);
        Print("back for the ammo");

        level.Hold(level.right, 0.05f);
        level.controller.PlayerShooting();
        level.Run(0.1f);
        Print("shot");
        GameObject shot = GameObject.FindGameObjectWithTag("Bullet");
        System.Console.WriteLine("the bullet flies at " + shot.transform.position + ", spun " + shot.transform.rotation.eulerAngles.z + " degrees");
        level.Run(1.2f);
        // A bullet still in the scene with its sprite off counts as burst; one that is gone or
        // still drawn counts as a miss.
        System.Console.WriteLine(shot && !shot.GetComponent<SpriteRenderer>().enabled ? "the bullet burst on the walker, now at " + level.enemy.transform.position : "the bullet missed: it is at " + (shot ? shot.transform.position.ToString() : "gone") + ", the walker at " + level.enemy.transform.position);

        // Runs at the walker, jumps when close and steers onto it from above.
        level.Hold(level.right, 0.02f);
        // Closes in one 0.02 s press at a time until within 3 units, or until the walker is gone.
        while (level.enemy && level.enemy.transform.position.x - level.player.transform.position.x > 3f)
        {
            level.Hold(level.right, 0.02f);
        }
        level.controller.salto();
        // At most 150 steps, 3 s, of steering; within 0.1 units it steps without a press.
        for (int i = 0; i < 150 && level.enemy; i++)
        {
            float dx = level.enemy.transform.position.x - level.player.transform.position.x;
            if (System.Math.Abs(dx) > 0.1f)
            {
                level.Hold(dx > 0 ? level.right : level.left, 0.02f);
            }
            else
            {
                level.Step();
            }
        }
        System.Console.WriteLine(level.enemy ? "the walker is still there at " + level.enemy.transform.position : "stomped the walker");
        level.Run(1.5f);
        Print("after the stomp");
    }
}
