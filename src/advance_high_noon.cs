using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class advance_high_noon : MonoBehaviour
{
    /// <summary>
    /// Counts frames, not seconds: at 60 frames per second, 900 frames is 15 seconds.
    /// </summary>
    public int timer = 900;
    public int players_dead = 0;

    [SerializeField] private Text theTimer;
    public int timer_test;
    private manager GM;

    private bool noonReady1 = false;
    private bool noonReady2 = false;
    private bool noonReady3 = false;
    private bool noonReady4 = false;

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
    }

    // Update is called once per frame
    void Update()
    {
        // The shown number is whole seconds left plus one, so 900 frames displays as 16 and the
        // last second displays as 1.
        timer_test = timer / 60;
        if (timer > 0)
        {
            timer--;
        }
        theTimer.text = (timer_test + 1).ToString();
        if (players_dead == 4 || timer <= 1)
        {
            SceneManager.LoadScene("post_game_high_noon");
        }
        if(Input.GetAxis("p1_start") > 0f)
        {
            noonReady1 = true;
        }
        if (Input.GetAxis("p2_start") > 0f)
        {
            noonReady2 = true;
        }
        if (Input.GetAxis("p3_start") > 0f || GM.numberOfPlayersInGame == 2)
        {
            noonReady3 = true;
        }
        if (Input.GetAxis("p4_start") > 0f || GM.numberOfPlayersInGame <= 3)
        {
            noonReady4 = true;
        }
        // Once every active player presses start, the timer is set to 2 so the scene ends on the
        // next frame's check.
        if (noonReady1 && noonReady2 && noonReady3 && noonReady4)
        {
            timer = 2;
        }
    }
}
