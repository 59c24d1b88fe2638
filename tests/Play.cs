using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Test helpers: a host started as the program starts it, and the persistent manager.</summary>
static class Play
{
    public static Host Start(string scene = "warning", int seed = 1) { return new Host(scene, seed); }

    public static manager GM { get { return GameObject.Find("GAME_MANAGER").GetComponent<manager>(); } }

    public static SoundManager SM { get { return GameObject.Find("AudioManager").GetComponent<SoundManager>(); } }

    /// <summary>Commands holding one button on all four pads.</summary>
    public static string All(string button)
    {
        return string.Concat(Enumerable.Range(1, 4).Select(n => "hold p" + n + "_" + button + "\n"));
    }

    /// <summary>The pass, fail and bonus marks on the screen after a few frames, in seat order.</summary>
    public static string Marks(this Host host)
    {
        return string.Join(" ", host.Do("frames 3\nshow").Split('\n')
            .Where(line => line.EndsWith("Pass") || line.EndsWith("Fail") || line.EndsWith("Bonus"))
            .Select(line => line.Substring(5)).OrderBy(mark => mark, System.StringComparer.Ordinal));
    }

    public static string Scene(this Host host) { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
}
