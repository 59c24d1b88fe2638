using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scores each player's role objective once per results screen, shows pass or fail, and moves on
/// when every player has pressed A.
/// </summary>
public class results : MonoBehaviour
{
    private manager GM;
    private SoundManager SM;

    bool p1_complete = false;
    bool p2_complete = false;
    bool p3_complete = false;
    bool p4_complete = false;

    bool gameDone = false;

    int fontSizeForNames = 20;

    int copPlayer;

    private bool p1_canScore = true;
    private bool p2_canScore = true;
    private bool p3_canScore = true;
    private bool p4_canScore = true;

    [SerializeField] private Text p1Name;
    [SerializeField] private Text p2Name;
    [SerializeField] private Text p3Name;
    [SerializeField] private Text p4Name;

    [SerializeField] private Text p1Role;
    [SerializeField] private Text p2Role;
    [SerializeField] private Text p3Role;
    [SerializeField] private Text p4Role;

    [SerializeField] private Text p1Score;
    [SerializeField] private Text p2Score;
    [SerializeField] private Text p3Score;
    [SerializeField] private Text p4Score;

    [SerializeField] private Text p1Pass;
    [SerializeField] private Text p2Pass;
    [SerializeField] private Text p3Pass;
    [SerializeField] private Text p4Pass;

    [SerializeField] private Text p1Fail;
    [SerializeField] private Text p2Fail;
    [SerializeField] private Text p3Fail;
    [SerializeField] private Text p4Fail;

    [SerializeField] private Text check1;
    [SerializeField] private Text check2;
    [SerializeField] private Text check3;
    [SerializeField] private Text check4;

    [SerializeField] private Text p1Win;
    [SerializeField] private Text p2Win;
    [SerializeField] private Text p3Win;
    [SerializeField] private Text p4Win;

    [SerializeField] private GameObject player3_items;
    [SerializeField] private GameObject player4_items;

    int timer = 300;

    bool p1_pressed = false;
    bool p2_pressed = false;
    bool p3_pressed = false;
    bool p4_pressed = false;

    bool robberComplete = false;

    bool vicPrint = true;
    int modeSelect;

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        SM.ChangeSongs("heist_quiet");

        p1_pressed = false;
        p2_pressed = false;
        p3_pressed = false;
        p4_pressed = false;

        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

        p1Win.enabled = false;
        p2Win.enabled = false;
        p3Win.enabled = false;
        p4Win.enabled = false;

        // Rolled but never read in the code here.
        modeSelect = UnityEngine.Random.Range(1,6);

        // Players who are not in the game count as already pressed, so the all-pressed check below
        // still works with fewer than four players.
        if (GM.numberOfPlayersInGame <= 3)
        {
            p4_pressed = true;
            player4_items.SetActive(false);
            if (GM.numberOfPlayersInGame == 2)
            {
                p3_pressed = true;
                player3_items.SetActive(false);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        
        // Runs every frame, so a completion flag, once set, stays true for the rest of the scene.
        checkObjectiveCompletion("p1", GM.GetPlayerRole("p1"));
        checkObjectiveCompletion("p2", GM.GetPlayerRole("p2"));
        checkObjectiveCompletion("p3", GM.GetPlayerRole("p3"));
        checkObjectiveCompletion("p4", GM.GetPlayerRole("p4"));


        // The Cop passes whenever the Robber did not escape. copPlayer is set only while the Cop
        // is alive, and robberComplete reflects whichever player was evaluated last as Robber.
        if(!robberComplete)
        {
            if(copPlayer != 0)
            {
                if(copPlayer == 1)
                {
                    p1_complete = true;
                }
                if(copPlayer == 2)
                {
                    p2_complete = true;
                }
                if(copPlayer == 3)
                {
                    p3_complete = true;
                }
                if(copPlayer == 4)
                {
                    p4_complete = true;
                }
            }
        }

        // The canScore flags limit each player to one point per results screen, even though Score
        // runs every frame.
        Score(p1_complete, p1_canScore, 1);
        Score(p2_complete, p2_canScore, 2);
        Score(p3_complete, p3_canScore, 3);
        Score(p4_complete, p4_canScore, 4);

        CheckVictory();

        Display("p1", p1Name, p1Role, p1Score, p1Pass, p1Fail, p1_complete);
        Display("p2", p2Name, p2Role, p2Score, p2Pass, p2Fail, p2_complete);
        Display("p3", p3Name, p3Role, p3Score, p3Pass, p3Fail, p3_complete);
        Display("p4", p4Name, p4Role, p4Score, p4Pass, p4Fail, p4_complete);


        if (Input.GetAxis("p1_a") > 0)
        {
            p1_pressed = true;
            check1.enabled = true;
        }
        if (Input.GetAxis("p2_a") > 0)
        {
            p2_pressed = true;
            check2.enabled = true;
        }
        if (Input.GetAxis("p3_a") > 0)
        {
            p3_pressed = true;
            check3.enabled = true;
        }
        if (Input.GetAxis("p4_a") > 0)
        {
            p4_pressed = true;
            check4.enabled = true;
        }

        // KeypadMinus forces the advance without waiting for the players.
        if (p1_pressed && p2_pressed && p3_pressed && p4_pressed || Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            // gameDone is set by CheckVictory once a player has won.
            if(gameDone)
            {
                SM.ChangeSongs("main_theme");
                SceneManager.LoadScene("main_menu");
                GM.EraseScores();
                GM.DeleteAll();
            }else
            {
                GM.LoadRandomLevel_();
            }
        }
    }

    /// <summary>
    /// The canScore argument is a copy, so the method clears the matching field directly to stop a
    /// second point.
    /// </summary>
    void Score(bool completedVar, bool canScore, int num)
    {
        if(completedVar)
        {
            if(canScore)
            {
                if(num == 1)
                {
                    GM.p1_score += 1;
                    p1_canScore = false;
                }
                if (num == 2)
                {
                    GM.p2_score += 1;
                    p2_canScore = false;
                }
                if (num == 3)
                {
                    GM.p3_score += 1;
                    p3_canScore = false;
                }
                if (num == 4)
                {
                    GM.p4_score += 1;
                    p4_canScore = false;
                }
            }
        }
    }

    void CheckVictory()
    {
        if(vicPrint)
        {
            // A win needs at least 10 points and a strict lead, so if two players tie at the top,
            // no winner is shown.
            if(GM.p1_score >= 10 && GM.p1_score > GM.p2_score && GM.p1_score > GM.p3_score && GM.p1_score > GM.p4_score)
            {
                gameDone = true;
                p1Win.enabled = true;
                p1Win.text = GM.GetTheNames("p1") + " WINS!";
                vicPrint = false;
            }

            if (GM.p2_score >= 10 && GM.p2_score > GM.p1_score && GM.p2_score > GM.p3_score && GM.p2_score > GM.p4_score)
            {
                gameDone = true;
                p2Win.enabled = true;
                p2Win.text = GM.GetTheNames("p2") + " WINS!";
                vicPrint = false;
            }

            if (GM.p3_score >= 10 && GM.p3_score > GM.p2_score && GM.p3_score > GM.p1_score && GM.p3_score > GM.p4_score)
            {
                gameDone = true;
                p3Win.enabled = true;
                p3Win.text = GM.GetTheNames("p3") + " WINS!";
                vicPrint = false;
            }

            if (GM.p4_score >= 10 && GM.p4_score > GM.p2_score && GM.p4_score > GM.p3_score && GM.p4_score > GM.p1_score)
            {
                gameDone = true;
                p4Win.enabled = true;
                p4Win.text = GM.GetTheNames("p4") + " WINS!";
                vicPrint = false;
            }
        }
    }

    void Display(string playerNum, Text playerName, Text role, Text score, Text pass, Text fail, bool completed)
    {
        playerName.text = GM.GetTheNames(playerNum);
        role.text = GM.GetPlayerRole(playerNum);
        score.text = GM.GetPlayerScore(playerNum).ToString();
       if(completed == true)
        {
            pass.enabled = true;
            fail.enabled = false;
        }else
        {
            pass.enabled = false;
            fail.enabled = true;
        }
    }

    void checkObjectiveCompletion(string playerName, string playerRole)
    {
        bool isDone = false;
        switch(playerRole)
        {
            case "Robber":
                // A Robber succeeds only when carrying the money, alive and at the exit.
                if (GM.GetMoney(playerName) == true && GM.GetDead(playerName) == false && GM.GetLocation(playerName) == "exit")
                {
                    isDone = true;
                    robberComplete = true;
                }
                else
                {
                    robberComplete = false;
                }
                break;
            case "Cop":
                if(GM.GetDead(playerName) == false)
                {
                    switch (playerName)
                    {
                        case "p1":
                            copPlayer = 1;
                            break;
                        case "p2":
                            copPlayer = 2;
                            break;
                        case "p3":
                            copPlayer = 3;
                            break;
                        case "p4":
                            copPlayer = 4;
                            break;
                    };
                }
                break;
            case "Vigilante":
                if (GM.GetHasKilled(playerName) == true)
                {
                    // A Vigilante who killed succeeds only if at least one victim had also killed
                    // someone.
                    List<string> victimList = GM.GetVictims(playerName);
                    for(int i = 0; i < victimList.Count; i++)
                    {
                        if(GM.GetHasKilled(victimList[i]) == true)
                        {
                            isDone = true;
                        }
                    }
                }else
                {
                    // A Vigilante who never killed succeeds only if all four players are alive.
                    if (GM.GetDead("p1") == false && GM.GetDead("p2") == false && GM.GetDead("p3") == false && GM.GetDead("p4") == false)
                    {
                        isDone = true;
                    }
                }
                break;
            case "Equalizer":
                // equalizerGood alone is enough; otherwise the Equalizer must have killed the
                // first shooter, or nobody fired at all.
                if (GM.equalizerGood == true)
                {
                    isDone = true;
                }
                else if (GM.GetHasKilled(playerName))
                {
                    List<string> victimList = GM.GetVictims(playerName);
                    for (int i = 0; i < victimList.Count; i++)
                    {
                        if (GM.GetFirstFire() == victimList[i])
                        {
                            isDone = true;
                        }
                    }

                }
                else
                {
                    if(GM.GetFirstFire() == "none")
                    {
                        isDone = true;
                    }
                }
                break;
            case "Serial Killer":
                if (GM.GetHasKilled(playerName) == true)
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        isDone = true;
                    }
                }
                break;
            case "Customer":
                if (GM.GetMoney(playerName))
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        if (GM.GetLocation(playerName) == "cust")
                        {
                            isDone = true;
                        }
                    }
                }
                break;
            case "Banker":
                if (GM.GetMoney(playerName))
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        if (GM.GetLocation(playerName) == "office")
                        {
                            isDone = true;
                        }
                    }
                }
                break;
            case "Pacifist":
                if (GM.GetHasKilled(playerName) == false)
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        isDone = true;
                    }
                }
                break;
            case "Martyr":
                // GetFirstFire returns "player_N" names, so it is mapped to the "pN" keys used
                // here.
                string firstShooter = null;
                switch(GM.GetFirstFire()) //gets the name of p1, p2, p3, or p4 and assigns it to firstShooter
                {
                    case "player_1":
                        firstShooter = "p1";
                        break;
                    case "player_2":
                        firstShooter = "p2";
                        break;
                    case "player_3":
                        firstShooter = "p3";
                        break;
                    case "player_4":
                        firstShooter = "p4";
                        break;
                    case "none":
                        firstShooter = null;
                        break;
                }
                // A Martyr succeeds by dying without being the first one to fire.
                if (GM.GetDead(playerName))
                {
                    if(firstShooter != playerName)
                    {                        
                        isDone = true;
                    }
                }
                    break;
        };

        if(isDone == true)
        {
            switch(playerName)
            {
                case "p1":
                    p1_complete = true;
                    break;
                case "p2":
                    p2_complete = true;
                    break;
                case "p3":
                    p3_complete = true;
                    break;
                case "p4":
                    p4_complete = true;
                    break;
            };
        }
    }
}
