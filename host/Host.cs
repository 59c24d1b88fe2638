/*
 * Drives the game's scripts from text commands. The constructor resets the engine, hooks quitting,
 * logging and scene loads, and builds the game manager and an audio manager with one source per
 * track. It then requests the first scene and runs one boot frame, at whose end that scene loads
 * and Scenes.Build fills it. Do splits its input into lines and sends each through Command to run
 * frames, set axes, press keys, send UI messages, make contacts or print the screen. Everything
 * printed collects in one buffer that TakeOutput hands back and empties.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XInputDotNetPure;

/// <summary>
/// Does Unity's part for the game's scripts: boots the two objects that live through the whole
/// game, builds each scene's objects when it loads (Scenes), runs frames and takes typed commands
/// for the pads, keys, UI buttons and physics contacts.
/// </summary>
public class Host
{
    /// <summary>The tracks in the order of SoundManager's theSounds.</summary>
    static readonly string[] Tracks = { "main_theme", "heist_quiet", "heist_loud", "high_noon_quiet", "high_noon_loud", "arena_quiet", "arena_loud", "agency_quiet", "agency_loud", "camp_quiet", "camp_loud", "warehouse_quiet" };

    /// <summary>
    /// Log lines and the host's own messages pile up here between calls to TakeOutput. Each Do
    /// therefore returns what its commands produced plus anything left over from before.
    /// </summary>
    readonly StringBuilder output = new StringBuilder();
    /// <summary>
    /// Holds one source per entry of Tracks, in the same order, each on a child of AudioManager
    /// named after its track.
    /// </summary>
    readonly AudioSource[] sounds;

    /// <summary>
    /// Application.quitting sets this. Once it is true, Do skips its remaining lines and a running
    /// frames command stops early.
    /// </summary>
    public bool Quit { get; private set; }

    public Host(string scene = "warning", int? seed = null)
    {
        // Reset comes before the subscriptions below because it forgets every listener and would
        // drop them otherwise.
        Engine.Reset();
        if (seed.HasValue)
        {
            UnityEngine.Random.InitState(seed.Value);
        }
        Application.quitting += () => Quit = true;
        // Only the message text is kept, with no stack trace, so an exception a script throws
        // shows as one line.
        Application.logMessageReceived += (condition, stackTrace, type) => output.AppendLine(condition);
        SceneManager.sceneLoaded += (loaded, mode) =>
        {
            // Builders run after the old scene's unkept objects are gone. A name missing from the
            // table still loads, with nothing built, and prints a line.
            if (!Scenes.Build(loaded.name))
            {
                output.AppendLine("no scene " + loaded.name);
            }
        };

        foreach (PlayerIndex pad in Enum.GetValues<PlayerIndex>())
        {
            GamePad.SetVibration(pad, 0f, 0f);
        }
        // The manager as the first scene holds it: four players until the menu sets the count.
        new GameObject("GAME_MANAGER").AddComponent<manager>().numberOfPlayersInGame = 4;
        GameObject audio = new GameObject("AudioManager");
        sounds = Tracks.Select(track => Scenes.Obj(track, audio).AddComponent<AudioSource>()).ToArray();
        // theSounds is filled by reflection with the sources in Tracks order, so entry 2 is
        // heist_loud.
        Scenes.Set(audio.AddComponent<SoundManager>(), "theSounds", sounds);

        // The boot frame starts both, then the first scene loads at its end.
        SceneManager.LoadScene(scene);
        // The scene's own objects are built only at the end of this frame, so their scripts get
        // Start on the first frames command, not here.
        Engine.RunFrame();
    }

    public string TakeOutput()
    {
        string text = output.ToString();
        output.Clear();
        return text;
    }

    /// <summary>Runs one command a line and returns what they print.</summary>
    public string Do(string lines)
    {
        foreach (string line in lines.Split('\n'))
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines are skipped. After Quit the rest are ignored, but the buffered output is
            // still returned.
            if (words.Length > 0 && !Quit)
            {
                Command(words);
            }
        }
        return TakeOutput();
    }

    void Command(string[] words)
    {
        // Missing words fall back to defaults: frames alone runs one frame, and hold with no value
        // sets the axis to 1.
        string argument = words.Length > 1 ? words[1] : null;
        string number = words.Length > 2 ? words[2] : "1";
        int count = 1;
        float value = 1f;
        switch (words[0])
        {
            // A count that doesn't parse drops to the default case. A negative count parses and
            // runs no frames.
            case "frames" when argument == null || int.TryParse(argument, out count):
                for (int i = 0; i < count && !Quit; i++)
                {
                    Engine.RunFrame();
                }
                break;
            // The invariant culture makes -0.5 parse the same in any locale. For example, hold
            // p2_horizontal -1 sets that axis to -1.
            case "hold" when argument != null && float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value):
                Input.SetAxis(argument, value);
                break;
            case "release" when argument != null:
                Input.SetAxis(argument, 0f);
                break;
            case "key" when Enum.TryParse(argument, out KeyCode key):
                // The press ends with the next RunFrame, so scripts see it only through a frames
                // command. The name must match the KeyCode case.
                Input.PressKey(key);
                break;
            case "click" when words.Length > 2:
                GameObject target = Found(argument);
                object choice = null;
                if (words.Length > 3)
                {
                    // A fourth word that parses as an int is sent as an int, otherwise as a
                    // string: 2 arrives as 2, two as "two".
                    choice = int.TryParse(words[3], out int whole) ? whole : (object)words[3];
                }
                target?.SendMessage(words[2], choice);
                break;
            case "touch":
            case "untouch":
            case "enter":
            case "leave":
                Contact(words);
                break;
            case "show":
                Show();
                break;
            default:
                output.AppendLine("can't follow: " + string.Join(" ", words));
                break;
        }
    }

    GameObject Found(string name)
    {
        // GameObject.Find sees only active objects, so an inactive one, such as a prefab under its
        // hidden container, is reported missing too.
        GameObject found = name == null ? null : GameObject.Find(name);
        if (found == null)
        {
            output.AppendLine("no object " + name);
        }
        return found;
    }

    /// <summary>
    /// What physics reports when two objects start or stop touching: each gets the message with
    /// the other; nothing when a collider of the two is disabled or the pair is ignored.
    /// </summary>
    void Contact(string[] words)
    {
        // The second name is looked up only when the first is found, so two missing names print
        // one line.
        if (words.Length < 3 || !(Found(words[1]) is GameObject a) || !(Found(words[2]) is GameObject b))
        {
            return;
        }
        Collider2D colliderA = a.GetComponent<Collider2D>();
        Collider2D colliderB = b.GetComponent<Collider2D>();
        if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled
            || Physics2D.GetIgnoreCollision(colliderA, colliderB) || Physics2D.GetIgnoreLayerCollision(a.layer, b.layer))
        {
            return;
        }
        switch (words[0])
        {
            case "touch":
                // Collision messages carry a Collision2D and trigger messages the bare other
                // Collider2D. DontRequireReceiver lets objects without the handler ignore the
                // message.
                a.SendMessage("OnCollisionEnter2D", new Collision2D(colliderB), SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnCollisionEnter2D", new Collision2D(colliderA), SendMessageOptions.DontRequireReceiver);
                break;
            case "untouch":
                a.SendMessage("OnCollisionExit2D", new Collision2D(colliderB), SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnCollisionExit2D", new Collision2D(colliderA), SendMessageOptions.DontRequireReceiver);
                break;
            case "enter":
                a.SendMessage("OnTriggerEnter2D", colliderB, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnTriggerEnter2D", colliderA, SendMessageOptions.DontRequireReceiver);
                break;
            case "leave":
                a.SendMessage("OnTriggerExit2D", colliderB, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnTriggerExit2D", colliderA, SendMessageOptions.DontRequireReceiver);
                break;
        }
    }

    /// <summary>The screen as text: scene, track, visible texts and sprites, each pad's rumble.</summary>
    void Show()
    {
        output.AppendLine("scene " + SceneManager.GetActiveScene().name);
        // If several tracks play, the one listed earliest in Tracks is named.
        AudioSource playing = sounds.FirstOrDefault(source => source.isPlaying && source.gameObject.activeInHierarchy);
        output.AppendLine("track " + (playing == null ? "none" : playing.name));
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
        {
            output.AppendLine("text " + text.name + (text.text == "" ? "" : ": " + text.text));
        }
        foreach (SpriteRenderer renderer in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && r.sprite != null))
        {
            Transform transform = renderer.transform;
            // Prints world position but local scale, both cut to x and y.
            output.AppendLine("sprite " + renderer.name + " " + renderer.sprite.name + " " + (Vector2)transform.position + " scale " + (Vector2)transform.localScale);
        }
        // Writes one line for all pads in PlayerIndex order, with left/right to two decimals, such
        // as " One 0.50/0.00".
        output.AppendLine("rumble" + string.Concat(Enum.GetValues<PlayerIndex>().Select(pad =>
            string.Format(CultureInfo.InvariantCulture, " {0} {1:F2}/{2:F2}", pad, GamePad.GetVibration(pad).left, GamePad.GetVibration(pad).right))));
    }
}
