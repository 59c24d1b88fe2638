/*
 * Counts down a per-frame timer for the agency round, shows it on a UI text, and loads the
 * post-game scene when time runs out, when four players are dead, or once every seat in play has
 * pressed start.
 */
using UnityEngine;
using UnityEngine.UI;

public class advance_agency : MonoBehaviour {

    public int timer = 1800;
    public int players_dead = 0;
    public int timer_test = 30;
    [SerializeField]
    private Text theTimer;
    private bool agencyReady1 = false;
    private bool agencyReady2 = false;
    private bool agencyReady3 = false;
    private bool agencyReady4 = false;

    private manager GM;

    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

    }

	void Update () {
        // Shown as frames over 60 plus one: 1800 shows 31, and 59 through 0 show 1.
        timer_test = timer/60;
        theTimer.text = (timer_test + 1).ToString();
        if (timer > 0) {
            timer -= 1;
        }
        if (players_dead == 4 || timer <= 1) {
            UnityEngine.SceneManagement.SceneManager.LoadScene("post_game_agency");
        }

        if (Input.GetAxis("p1_start") > 0)
        {
            agencyReady1 = true;
        }
        if (Input.GetAxis("p2_start") > 0)
        {
            agencyReady2 = true;
        }
        if (Input.GetAxis("p3_start") > 0 || GM.numberOfPlayersInGame == 2)
        {
            agencyReady3 = true;
        }
        if (Input.GetAxis("p4_start") > 0 || GM.numberOfPlayersInGame <= 3)
        {
            agencyReady4 = true;
        }
        if (agencyReady1 && agencyReady2 && agencyReady3 && agencyReady4)
        {
            // The next frame counts this down to 1, which loads the scene.
            timer = 2;
        }
	}
}
