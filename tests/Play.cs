using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's own scenes, as the example does: its commands, steps of game time, and the
// stand-in's physics and animation events.
static class Play
{
    static Play() => Scenes.Register();

    // Loads a scene on a PlayerPrefs file of the test's own (a new one unless given).
    public static void Load(int scene, string prefs = null)
    {
        PlayerPrefs.Path = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        UnityEngine.Random.InitState(7);
        Engine.Load(scene);
    }

    public static Main_Player_Sc Game(string prefs = null)
    {
        Load(1, prefs);
        return Scenes.Player;
    }

    public static void WalkersAway()
    {
        foreach (Enemy_Sc walker in Scenes.Walkers)
        {
            walker.transform.position += Vector3.right * 1000f;
        }
    }

    // The first boss of Enemy_List goes before it is met, and the walkers are sent far right, so that
    // only what a test brings in happens.
    public static Main_Player_Sc Alone()
    {
        Main_Player_Sc p = Game();
        Scenes.Bosses[0].gameObject.SetActive(false);
        WalkersAway();
        return p;
    }

    public static string Do(string line)
    {
        StringWriter output = new StringWriter();
        Program.Do(line, output);
        return output.ToString();
    }

    // Steps until the condition holds; fails past the given seconds of game time.
    public static void Until(Func<bool> done, float seconds)
    {
        for (int n = (int)(seconds / Engine.FixedStep); !done(); n--)
        {
            Assert.True(n > 0, "not reached in " + seconds + " s of game time");
            Engine.Step();
        }
    }
}
