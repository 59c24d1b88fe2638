/*
 * On scene start it adds one to the shared round count and shows it, switches the music to the
 * arena track, calls the manager's DeleteAll, clears oneKillOnly and sets the mode to arena;
 * Update does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class role_selct_arena : MonoBehaviour
{
    private manager GM;
    
    private SoundManager SM;

    [SerializeField] private Text counter;
    
    private void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        
        GM.roundCounter++;

        counter.text = GM.roundCounter.ToString();
        
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        SM.ChangeSongs("arena_quiet");
        
        GM.DeleteAll();

        GM.oneKillOnly = false;
            
        GM.currentMode = "arena";
    }

    private void Update()
    {
        
    }
}
