using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and the example's level.
/// </summary>
public abstract class GameTest
{
    protected readonly Level level;
    protected readonly GameObject player;

    protected GameTest()
    {
        Engine.Reset("Menu", "Level1", "SL");
        Buttons.restart = false;
        level = new Level();
        player = level.player;
        Engine.Frame();
    }

    protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        return Level.Make(name, tag, x, y);
    }

    /// <summary>
    /// A prefab tagged with its name, so that Count finds its copies.
    /// </summary>
    protected static GameObject Prefab(string name)
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = name;
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    /// <summary>
    /// An enemy as the scenes hold one: a kinematic body, which stays where it is, animator,
    /// sprite, sound and one point of contact damage.
    /// </summary>
    protected static T Enemy<T>(float x, float y = 0.5f) where T : Component, new()
    {
        GameObject enemy = Make(typeof(T).Name, "Enemy", x, y);
        enemy.AddComponent<Rigidbody2D>().isKinematic = true;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<EnemyManager>().DamageMon = 1;
        return enemy.AddComponent<T>();
    }

    /// <summary>
    /// A bullet of the given damage hits the target.
    /// </summary>
    protected static void Shoot(Component target, int damage = 1)
    {
        Lanzamiento.damage = damage;
        Engine.Trigger(Make("Shot", "Bullet"), target.gameObject);
    }

    /// <summary>
    /// The player's horizontal velocity: below zero after a knockback from its right.
    /// </summary>
    protected float Push
    {
        get { return player.GetComponent<Rigidbody2D>().velocity.x; }
        set { player.GetComponent<Rigidbody2D>().velocity = new Vector2(value, 0); }
    }

    /// <summary>
    /// Live objects with the tag: how tests find what the game spawned.
    /// </summary>
    protected static int Count(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }
}
