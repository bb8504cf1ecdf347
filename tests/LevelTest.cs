/*
 * Plays out the game's rules on a freshly loaded level. The constructor releases every key,
 * registers level 0 only if no level is listed yet, loads it, sets timeScale to 1 and steps one
 * frame. Only after that does it look up the player, the enemy and the game controller. Helpers
 * deliver trigger messages straight to components, read Rigidbody2D velocity and list scene
 * objects.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Program;

// The stand-in's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays level 0 of the start, freshly loaded, with no key held and timeScale 1
public abstract class LevelTest
{
    protected readonly GameObject player;
    protected readonly GameObject enemy;
    protected readonly Gamecontroler game;

    protected LevelTest()
    {
        // Keys still held from an earlier test would otherwise carry into this one.
        foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode)))
        {
            Input.Release(key);
        }
        // Adding only when empty keeps the level list from growing with every constructor run.
        if (Application.levels.Count == 0)
        {
            Application.levels.Add(Program.Level0);
        }
        Application.LoadLevel(0);
        Time.timeScale = 1;
        Frames(1);
        player = Object.FindObjectOfType<PlayerControler>().gameObject;
        enemy = Object.FindObjectOfType<enemyAutoHit>().gameObject;
        game = Object.FindObjectOfType<Gamecontroler>();
    }

    protected static void Touch(GameObject target, string message, GameObject other)
    {
        // The other object's Collider2D is the message argument, so the target's trigger handler
        // runs without any physics contact.
        target.SendMessage(message, other.GetComponent<Collider2D>());
    }

    protected static Vector2 Velocity(Component component)
    {
        return component.GetComponent<Rigidbody2D>().velocity;
    }

    protected static T[] All<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>();
    }
}
