using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One level built in code from the game's classes, as the editor's scene would hold it, and the
/// engine's part of running it: frames, landing on the ground, walls and touches.
/// </summary>
public class Level
{
    public GameObject player, playerChild, feet, spawn, ground, coin, ammo, enemy;
    public PlayerController controller;
    public PlayerManager manager;
    public Coin purse;
    public ElementoInteractivo left, right;
    public Text ammoText, lifeText, coinText, scoreText;
    public Slider healthBar;
    public GameObject gameOver;
    /// <summary>
    /// Pairs overlapping on the last step, so each gets Enter once, Stay while it lasts and Exit
    /// once when it parts.
    /// </summary>
    readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
    /// <summary>
    /// Last step's result, so the step after leaving the ground still sends Exit.
    /// </summary>
    bool grounded;

    /// <summary>
    /// A scene object with a box collider, as every object that takes part in contacts has.
    /// </summary>
    public static GameObject Make(string name, string tag, float x, float y, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.tag = tag;
        go.AddComponent<BoxCollider2D>();
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static T Hud<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    public Level()
    {
        // Tagged MainCamera so Camera.main finds it.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("AdManager").AddComponent<AdManager>();
        spawn = Make("Spawn", "Spawn", 0, 0.5f);
        ground = Make("Ground", "Ground", 0, -0.5f);
        left = Hud<ElementoInteractivo>("BotonIzq");
        right = Hud<ElementoInteractivo>("BotonDer");
        ammoText = Hud<Text>("AmmoText");
        lifeText = Hud<Text>("VidaText");
        coinText = Hud<Text>("CoinText");
        scoreText = Hud<Text>("ScoreText");
        healthBar = Hud<Slider>("HealthBar");
        gameOver = new GameObject("GameOverPanel");
        gameOver.SetActive(false);

        GameObject explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<Timer>().time = 0.3f;
        GameObject bullet = Engine.Prefab("Bullet");
        bullet.tag = "Bullet";
        bullet.AddComponent<BoxCollider2D>().isTrigger = true;
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        bullet.AddComponent<SpriteRenderer>();
        bullet.AddComponent<AudioSource>();
        Lanzamiento shot = bullet.AddComponent<Lanzamiento>();
        shot.bulletSpeed = 8;
        shot.bulletLife = 1.5f;
        shot.damageRef = 1;
        shot.Explosion = explosion;

        // Starts at y 0.5, the height Step rests the player on.
        player = Make("Player", "Player", 0, 0.5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        playerChild = Make("PlayerChild", "playerchild", 0, 0.5f, player);
        playerChild.AddComponent<Animator>();
        HealthManager health = playerChild.AddComponent<HealthManager>();
        health.HP = 5;
        health.vida = 3;
        feet = Make("GroundCheck", "Untagged", 0, 0, player);
        feet.AddComponent<CheckGround>();
        controller = player.AddComponent<PlayerController>();
        controller.BotonIzq = left;
        controller.BotonDer = right;
        controller.fireRate = 0.3f;
        controller.bulletPrefab = bullet;
        controller.bulletspawner = new GameObject("BulletSpawner").transform;
        controller.bulletspawner.parent = player.transform;
        controller.bulletspawner.position = new Vector3(0.5f, 0.5f, 0);
        manager = player.AddComponent<PlayerManager>();
        manager.ammoText = ammoText;
        manager.vidaText = lifeText;
        manager.HealthBarPlayer = healthBar;
        manager.GameOverPanel = gameOver;
        manager.damageRate = 1;
        purse = player.AddComponent<Coin>();
        purse.coinText = coinText;
        purse.ScoreText = scoreText;

        // The coin is touched while the player's centre is between x 2 and 4.
        coin = Make("Coin", "Coin", 3, 0.5f);
        coin.GetComponent<BoxCollider2D>().isTrigger = true;
        ammo = Make("AmmoBox", "Untagged", 6, 0.5f);
        ammo.GetComponent<BoxCollider2D>().isTrigger = true;
        ammo.AddComponent<Bullet>().Timer = 0.5f;

        GameObject squash = Engine.Prefab("EnemyDeath");
        squash.AddComponent<MonsterDeath>().time = 0.5f;
        enemy = Make("Walker", "Enemy", 13, 0.5f);
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        // Frozen in y: Step lands only the player, so nothing else holds the walker up.
        enemy.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY;
        enemy.AddComponent<EnemyManager>().DamageMon = 1;
        enemy.AddComponent<EnemyController>().enemydeath = squash;
    }

    /// <summary>
    /// One frame, then the engine's contacts: the player lands on the ground, and boxes about a
    /// unit wide touch the player or a bullet
    /// (the player is 1.5 units tall).
    /// </summary>
    public void Step(float dt = 0.02f)
    {
        // The frame runs first; the contacts below are worked out from the positions it left.
        Engine.Frame(dt);
        if (!player)
        {
            return;
        }
        if (enemy)
        {
            // Walls at x 10 and 16 stop the walker, as solid colliders would.
            Rigidbody2D walker = enemy.GetComponent<Rigidbody2D>();
            float x = enemy.transform.position.x;
            // A unit-wide walker stops with its centre at 10.5 or 15.5; only speed into a wall is
            // cleared, so it can still turn back.
            if ((x < 10.5f && walker.velocity.x < 0) || (x > 15.5f && walker.velocity.x > 0))
            {
                walker.velocity = new Vector2(0, walker.velocity.y);
            }
        }
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Only a falling or resting body lands, so a jump from y 0.5, with upward speed, is left
        // alone.
        bool onGround = player.transform.position.y <= 0.5f && body.velocity.y <= 0;
        if (onGround)
        {
            player.transform.position = new Vector3(player.transform.position.x, 0.5f, 0);
            body.velocity = new Vector2(body.velocity.x, 0);
        }
        if (onGround || grounded)
        {
            // Enter on the first step on the ground, Stay while it lasts, Exit on the first step
            // off it.
            Engine.Collide(feet, ground, !onGround ? "Exit" : grounded ? "Stay" : "Enter");
        }
        grounded = onGround;
        // The player against the coin, the ammo box and the walker, and every live bullet against
        // the walker.
        var pairs = new[] { coin, ammo, enemy }.Select(o => (player, o)).Concat(GameObject.FindGameObjectsWithTag("Bullet").Select(b => (b, enemy)));
        foreach (var (a, b) in pairs.Where(p => p.Item2))
        {
            Vector3 d = a.transform.position - b.transform.position;
            // Boxes a unit wide touch within 1 in x, and within 1.25 in y, half of the 1.5-tall
            // player plus half a unit.
            bool overlap = Mathf.Abs(d.x) < 1f && Mathf.Abs(d.y) < 1.25f;
            if (overlap || touching.Contains((a, b)))
            {
                Engine.Trigger(a, b, !overlap ? "Exit" : touching.Contains((a, b)) ? "Stay" : "Enter");
            }
            // Updated after the message, so the choice above still sees last step's state.
            if (overlap)
            {
                touching.Add((a, b));
            }
            else
            {
                touching.Remove((a, b));
            }
        }
    }

    /// <summary>
    /// Holds an on-screen button down for a span, as a finger would.
    /// </summary>
    public void Hold(ElementoInteractivo button, float seconds)
    {
        button.OnPointerDown(new PointerEventData());
        Run(seconds);
        button.OnPointerUp(new PointerEventData());
    }

    public void Run(float seconds)
    {
        // Steps of 0.02 s, rounded: 1.5 s is 75 steps, and a span under half a step runs none.
        for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
        {
            Step();
        }
    }
}
