/*
 * Counts a round clock down by one each frame and loads the post-game scene when it reaches 1. All
 * players pressing start cuts the clock short, and late in the round, if no first fire is
 * recorded, it sets the manager's equalizerGood flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class all_players_dead : MonoBehaviour
{
    public int players_dead;
    public int timer = 1800;

    public int timer_test;

    [SerializeField] private Text theTimer;

    private manager GM;
    
    private bool heistReady1;
    private bool heistReady2;
    private bool heistReady3;
    private bool heistReady4;
    
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
    }

    void Update()
    {
        if (Input.GetAxis("p1_start") > 0)
        {
            heistReady1 = true;
        }

        if (Input.GetAxis("p2_start") > 0)
        {
            heistReady2 = true;
        }

        // With two players, seats 3 and 4 count as ready; with three players, only seat 4 does, so
        // the early end needs only the seats in play.
        if (Input.GetAxis("p3_start") > 0 || GM.numberOfPlayersInGame == 2)
        {
            heistReady3 = true;
        }

        if (Input.GetAxis("p4_start") > 0 || GM.numberOfPlayersInGame <= 3)
        {
            heistReady4 = true;
        }

        if (heistReady1 && heistReady2 && heistReady3 && heistReady4)
        {
            // Setting 2 lets this frame's decrement bring it to 1, so the scene load starts on
            // this same frame.
            timer = 2;
        }
        
        timer_test = timer / 60;
        // Integer division by 60, plus one, so 1800 frames shows 31 and 59 frames shows 1.
        theTimer.text = (timer_test + 1).ToString();

        if (timer > 0)
        {
            timer--;
        }
        if (timer <= 1)
        {
            SceneManager.LoadScene("post_game");
        }

        if (timer < 600 && GM.GetFirstFire() == "none")
        {
            GM.equalizerGood = true;
        }
    }
}
