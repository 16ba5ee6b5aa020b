using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs play/'s scenes the way a player does, with typed commands.
static class Game
{
    public static StringWriter output;

    public static void start(string scene = "SampleScene")
    {
        // The scripts' static values outlive a scene, as they would in one run of the game.
        Rain.isRaining = false;
        PlayerController.maxSpeed = 2;
        Engine.reset();
        output = new StringWriter();
        Engine.output = output;
        Scenes.register();
        Engine.loadScene(scene);
    }

    public static void run(string commands)
    {
        Engine.run(new StringReader(commands));
    }

    public static GameObject find(string name)
    {
        return Engine.findAny(name);
    }

    public static T get<T>(string name) where T : class
    {
        return find(name).GetComponent<T>();
    }

    public static bool active(string name)
    {
        return find(name).activeSelf;
    }

    public static Vector3 at(string name)
    {
        return find(name).transform.position;
    }

    // The active objects of that name lying within 3 units of the player.
    public static List<GameObject> around(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject go in Engine.findAll(name))
        {
            if (go.activeInHierarchy && (go.transform.position - at("Player")).magnitude < 3)
            {
                found.Add(go);
            }
        }
        return found;
    }

    public static Inventory inventory
    {
        get { return get<Inventory>("Player"); }
    }

    public static void near(Vector3 expected, Vector3 actual, float within = 0.05f)
    {
        Assert.True((expected - actual).magnitude <= within, "expected " + expected + " but was " + actual);
    }
}
