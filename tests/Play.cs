using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Test helpers: a host started as the program starts it, and the persistent manager.</summary>
static class Play
{
    public static Host Start(string scene = "warning", int seed = 1) { return new Host(scene, seed); }

    public static manager GM { get { return GameObject.Find("GAME_MANAGER").GetComponent<manager>(); } }

    public static SoundManager SM { get { return GameObject.Find("AudioManager").GetComponent<SoundManager>(); } }

    public static string Scene(this Host host) { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
}
