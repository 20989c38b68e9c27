using UnityEngine;
using UnityEngine.EventSystems;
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

    protected static GameObject Prefab(string name)
    {
        var prefab = Engine.Prefab(name);
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    /// <summary>
    /// Live objects with the tag: how tests find what the game spawned.
    /// </summary>
    protected static int Count(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    protected void Hold(ElementoInteractivo button, float seconds)
    {
        button.OnPointerDown(new PointerEventData());
        Engine.Run(seconds);
        button.OnPointerUp(new PointerEventData());
    }
}
