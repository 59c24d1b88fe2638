/*
 * Counts a round timer in frames for the summer camp map and shows it as whole seconds left. It
 * loads the post-game scene when time runs out, when three or more players are dead, or when the
 * killer is dead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class advance_summercamp : MonoBehaviour
{
    public int players_dead;
    public int timer = 1800;
    public int timer_test;
    [SerializeField]
    private Text theTimer;

    private manager GM;

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
    }

    // Update is called once per frame
    void Update()
    {
        timer_test = timer / 60;
        // Frames become seconds by dividing by 60 and adding one: 1800 shows 31, and 1799 shows
        // 30.
        theTimer.text = (timer_test+1).ToString();

        if (timer > 0)
        {
            timer--;
        }
        if (timer <= 1)
        {
            SceneManager.LoadScene("post_game_summercamp");
        }

        if(GM.playersDead >= 3 || GM.killerDead)
        {
            // Freezes the whole game for one second before the scene change.
            System.Threading.Thread.Sleep(1000);
            SceneManager.LoadScene("post_game_summercamp");
        }
    }
}
