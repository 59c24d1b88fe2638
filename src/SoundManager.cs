/*
 * Plays one background track at a time from a fixed array of audio sources, chosen by a string
 * key. The manager survives scene loads and starts on the main theme; other code switches tracks
 * by calling ChangeSongs. Every switch stops all sources before starting the requested one. A
 * request for the track that is already playing leaves it running rather than restarting it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector; ChangeSongs reads fixed indexes 0 to 11 as listed below, so the
    /// array needs at least twelve entries in that order or a case throws IndexOutOfRangeException.
    /// </summary>
    [SerializeField]
    AudioSource[] theSounds; //0 main_theme, 
                             //1 heist_quiet, 2 heist_loud, 
                             //3 high_noon_quiet, 4 high_noon_loud
                             //5 arena_quiet, 6 arena_loud
                             //7 agency_quiet, 8 agency_loud
                             //9 camp_quiet, 10 camp_loud, 
                             //11 warehouse_quiet

    // Start is called before the first frame update
    void Start()
    {
        // Keeps this manager alive across scene loads instead of letting it be destroyed with the
        // scene.
        DontDestroyOnLoad(gameObject);
        // Starts index 0 on the first frame; nothing is playing yet, so the stop loop inside has
        // no audible effect.
        ChangeSongs("main_theme");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Maps a track name to its array index; names not listed, including ones that differ only in
    /// letter case, match no case and change nothing. Example: calling with "arena_loud" while
    /// index 5 plays finds index 6 idle, stops every source including 5, then plays 6; calling it
    /// again finds 6 playing and skips the restart.
    /// </summary>
    public void ChangeSongs(string songName)
    {
        
        switch (songName)
        {
            case "main_theme":
                // Checking isPlaying first keeps a repeat request from restarting the track from
                // its beginning.
                if (theSounds[0].isPlaying == false)
                {
                    // Stopping every source, not just the previous one, leaves none of the other
                    // tracks playing.
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[0].Play();
                }
                break;
            case "heist_quiet":
                if (theSounds[1].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[1].Play();
                }
                    break;
            case "heist_loud":
                if (theSounds[2].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[2].Play();
                }
                break;
            case "high_noon_quiet":
                if (theSounds[3].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[3].Play();
                }
                break;
            case "high_noon_loud":
                if (theSounds[4].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[4].Play();
                }
                break;
            case "arena_quiet":
                if (theSounds[5].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[5].Play();
                }
                break;
            case "arena_loud":
                if (theSounds[6].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[6].Play();
                }
                break;
            case "agency_quiet":
                if (theSounds[7].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[7].Play();
                }
                break;
            case "agency_loud":
                if (theSounds[8].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[8].Play();
                }
                break;
            case "camp_quiet":
                if (theSounds[9].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[9].Play();
                }
                break;
            case "camp_loud":
                if (theSounds[10].isPlaying == false )
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[10].Play();
                }
                break;
            case "warehouse_quiet":
                if (theSounds[11].isPlaying == false)
                {
                    foreach (AudioSource s in theSounds)
                    {
                        s.Stop();
                    }
                    theSounds[11].Play();
                }
                break;
            // Stops everything and starts nothing; there is no isPlaying check here because
            // stopping an idle source has no effect.
            case "mute":
                foreach (AudioSource s in theSounds)
                {
                    s.Stop();
                }
                break;
        }
    }
}
