/*
 * Shows the end-of-round results and scores High Noon objectives. Each frame, Update tests every
 * player's role objective against the manager's kills, victims, money, deaths and locations. It
 * latches completion and bonus flags, awards points once per player, checks for a winner and
 * refreshes the on-screen text. The Cowboy has no test of its own; Update marks it complete once a
 * living Damsel has been seen. When all four A buttons have been pressed, or keypad minus is hit,
 * it returns to the main menu with scores erased if there is a winner, and otherwise loads another
 * random level.
 */
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class results_high_noon : MonoBehaviour
{

    [SerializeField]
    Text p1Name;
    [SerializeField]
    Text p2Name;
    [SerializeField]
    Text p3Name;
    [SerializeField]
    Text p4Name;

    [SerializeField]
    Text p1Role;
    [SerializeField]
    Text p2Role;
    [SerializeField]
    Text p3Role;
    [SerializeField]
    Text p4Role;

    [SerializeField]
    Text p1Score;
    [SerializeField]
    Text p2Score;
    [SerializeField]
    Text p3Score;
    [SerializeField]
    Text p4Score;

    [SerializeField]
    Text p1Pass;
    [SerializeField]
    Text p2Pass;
    [SerializeField]
    Text p3Pass;
    [SerializeField]
    Text p4Pass;

    [SerializeField]
    Text p1Fail;
    [SerializeField]
    Text p2Fail;
    [SerializeField]
    Text p3Fail;
    [SerializeField]
    Text p4Fail;

    [SerializeField]
    Text p1Bonus;
    [SerializeField]
    Text p2Bonus;
    [SerializeField]
    Text p3Bonus;
    [SerializeField]
    Text p4Bonus;

    [SerializeField]
    Text check1;
    [SerializeField]
    Text check2;
    [SerializeField]
    Text check3;
    [SerializeField]
    Text check4;

    [SerializeField]
    Text p1Win;
    [SerializeField]
    Text p2Win;
    [SerializeField]
    Text p3Win;
    [SerializeField]
    Text p4Win;

    /// <summary>
    /// Objective-met flags. They are only ever set to true here, so an objective that was met once
    /// stays met for this scene even if its condition later changes.
    /// </summary>
    bool p1_complete = false;
    bool p2_complete = false;
    bool p3_complete = false;
    bool p4_complete = false;

    /// <summary>
    /// Bonus flags, latched the same way as the completion flags.
    /// </summary>
    bool p1_bonus = false;
    bool p2_bonus = false;
    bool p3_bonus = false;
    bool p4_bonus = false;

    /// <summary>
    /// Score clears these after adding a player's points, so each player scores at most once per
    /// results screen.
    /// </summary>
    bool p1_canScore = true;
    bool p2_canScore = true;
    bool p3_canScore = true;
    bool p4_canScore = true;

    int fontSizeForNames = 20;

    int timer = 300;
    /// <summary>
    /// While this is true, CheckVictory keeps looking for a winner. It is cleared once a winner is
    /// found.
    /// </summary>
    bool vicPrint = true;

    /// <summary>
    /// Set when a winner is found. It decides whether the confirm input leads to the main menu or
    /// to another level.
    /// </summary>
    bool gameDone;

    int modeSelect;
    bool cowboyAlive;

    /// <summary>
    /// Player number of a living Cowboy, set by checkObjectiveCompletion. It stays 0 until one is
    /// found, and 0 matches no case in Update.
    /// </summary>
    int cowboyPlayer;

    /// <summary>
    /// Set when any living Damsel is seen, and never cleared here.
    /// </summary>
    bool damselAlive;

    /// <summary>
    /// Latches for each controller's A press. A press is remembered after the button is released.
    /// </summary>
    bool p1_presseda;
    bool p2_presseda;
    bool p3_presseda;
    bool p4_presseda;

    manager GM;
	SoundManager SM;

    // Use this for initialization
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
		SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
		SM.ChangeSongs("high_noon_quiet");

        modeSelect = Random.Range(1, 6); // 1 - 5

        p1Bonus.enabled = false;
        p2Bonus.enabled = false;
        p3Bonus.enabled = false;
        p4Bonus.enabled = false;

        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

        p1_presseda = false;
        p2_presseda = false;
        p3_presseda = false;
        p4_presseda = false;


        p1Win.enabled = false;
        p2Win.enabled = false;
        p3Win.enabled = false;
        p4Win.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Objectives are tested first, so cowboyPlayer and damselAlive are current before the
        // Damsel rule, scoring and display below use them.
        checkObjectiveCompletion("p1", GM.GetPlayerRole("p1"));
        checkObjectiveCompletion("p2", GM.GetPlayerRole("p2"));
        checkObjectiveCompletion("p3", GM.GetPlayerRole("p3"));
        checkObjectiveCompletion("p4", GM.GetPlayerRole("p4"));








        // A Cowboy counts as complete once a Damsel has been seen alive. Both must have been
        // alive, since cowboyPlayer is only set for a living Cowboy.
        if (damselAlive)
        {
            switch (cowboyPlayer)
            {
                case 1:
                    p1_complete = true;
                    break;
                case 2:
                    p2_complete = true;
                    break;
                case 3:
                    p3_complete = true;
                    break;
                case 4:
                    p4_complete = true;
                    break;
            }



        }




        // Score runs every frame but adds points only on the first frame a player's completion
        // flag is true. The bonus point counts only if the bonus flag is already set on that same
        // frame.
        Score(p1_complete, p1_canScore, 1, p1_bonus);
        Score(p2_complete, p2_canScore, 2, p2_bonus);
        Score(p3_complete, p3_canScore, 3, p3_bonus);
        Score(p4_complete, p4_canScore, 4, p4_bonus);




        // Runs after scoring, so a point gained this frame can produce a win at once.
        CheckVictory();


        Display("p1", p1Name, p1Role, p1Score, p1Pass, p1Fail, p1_complete, p1_bonus, p1Bonus);

        Display("p2", p2Name, p2Role, p2Score, p2Pass, p2Fail, p2_complete, p2_bonus, p2Bonus);

        Display("p3", p3Name, p3Role, p3Score, p3Pass, p3Fail, p3_complete, p3_bonus, p3Bonus);

        Display("p4", p4Name, p4Role, p4Score, p4Pass, p4Fail, p4_complete, p4_bonus, p4Bonus);






        // Any positive axis value counts as a press.
        if (Input.GetAxis("p1_a") > 0)
        {
            p1_presseda = true;
            check1.enabled = true;
        }
        if (Input.GetAxis("p2_a") > 0)
        {
            p2_presseda = true;
            check2.enabled = true;
        }
        if (Input.GetAxis("p3_a") > 0)
        {
            p3_presseda = true;
            check3.enabled = true;
        }
        if (Input.GetAxis("p4_a") > 0)
        {
            p4_presseda = true;
            check4.enabled = true;
        }


        // All four A flags are needed, whatever the number of players; keypad minus skips the
        // wait.
        if ((p1_presseda && p2_presseda && p3_presseda && p4_presseda) || Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            // With a winner, the scores and manager data are cleared for a fresh game. EraseScores
            // and DeleteAll still run in this call after LoadScene is requested.
            if (gameDone == true)
            {
				SM.ChangeSongs("main_theme");
                SceneManager.LoadScene("main_menu");
                GM.EraseScores();
                GM.DeleteAll();
            }
            else
            {
                // Without a winner, the scores are left as they are and the manager loads another
                // random level.
                GM.LoadRandomLevel_();
            }
        }

    }

    /// <summary>
    /// Adds one point for a completed objective and one more for a bonus, then clears that player's
    /// canScore field. canScore arrives as a copy, so the field itself is cleared by player number.
    /// For example, a Sheriff whose two victims were the Bandit and the Thief gets both flags on
    /// the same frame and gains 2 points.
    /// </summary>
    void Score(bool completedVar, bool canScore, int num, bool completedBonus)
    {
        if (completedVar)
        {

            if (canScore)
            {
                switch (num)
                {
                    case 1:
                        GM.p1_score++;
                        if (completedBonus == true)
                        {
                            GM.p1_score++;
                        }
                        p1_canScore = false;
                        break;
                    case 2:
                        GM.p2_score++;
                        if (completedBonus == true)
                        {
                            GM.p2_score++;
                        }
                        p2_canScore = false;
                        break;
                    case 3:
                        GM.p3_score++;
                        if (completedBonus == true)
                        {
                            GM.p3_score++;
                        }
                        p3_canScore = false;
                        break;
                    case 4:
                        GM.p4_score++;
                        if (completedBonus == true)
                        {
                            GM.p4_score++;
                        }
                        p4_canScore = false;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A player wins with at least 10 points and strictly more than each of the other three. A tie
    /// at the top blocks a win: scores of 10, 9, 10 and 3 give no winner, and the check repeats
    /// next frame. The strict comparisons mean at most one player can win in a call.
    /// </summary>
    void CheckVictory()
    {
        if (vicPrint)
        {
            if (GM.p1_score >= 10)
            {
                if (GM.p1_score > GM.p2_score)
                {
                    if (GM.p1_score > GM.p3_score)
                    {
                        if (GM.p1_score > GM.p4_score)
                        {
                            gameDone = true;
                            p1Win.enabled = true;
                            p1Win.text = GM.GetTheNames("p1") + " WINS!";
                            vicPrint = false;
                        }
                    }
                }
            }

            if (GM.p2_score >= 10)
            {
                if (GM.p2_score > GM.p1_score)
                {
                    if (GM.p2_score > GM.p3_score)
                    {
                        if (GM.p2_score > GM.p4_score)
                        {
                            gameDone = true;
                            p2Win.enabled = true;
                            p2Win.text = GM.GetTheNames("p2") + " WINS!";
                            vicPrint = false;
                        }
                    }
                }
            }

            if (GM.p3_score >= 10)
            {
                if (GM.p3_score > GM.p2_score)
                {
                    if (GM.p3_score > GM.p1_score)
                    {
                        if (GM.p3_score > GM.p4_score)
                        {
                            gameDone = true;
                            p3Win.enabled = true;
                            p3Win.text = GM.GetTheNames("p3") + " WINS!";
                            vicPrint = false;
                        }
                    }
                }
            }

            if (GM.p4_score >= 10)
            {
                if (GM.p4_score > GM.p2_score)
                {
                    if (GM.p4_score > GM.p3_score)
                    {
                        if (GM.p4_score > GM.p1_score)
                        {
                            gameDone = true;
                            p4Win.enabled = true;
                            p4Win.text = GM.GetTheNames("p4") + " WINS!";
                            vicPrint = false;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Refreshes one player's row from the manager each frame. The pass or fail marker follows the
    /// completion flag, and the bonus marker shows only when both completion and bonus are set.
    /// </summary>
    void Display(string playerNum, Text playerName, Text role, Text score, Text pass, Text fail, bool completed, bool bonus, Text bonusText)
    {
        playerName.text = GM.GetTheNames(playerNum);
        role.text = GM.GetPlayerRole(playerNum);
        score.text = GM.GetPlayerScore(playerNum).ToString();
        if (completed)
        {
            pass.enabled = true;
            fail.enabled = false;
            if (bonus)
            {
                bonusText.enabled = true;
            }
            else
            {
                bonusText.enabled = false;
            }

        }
        else
        {
            pass.enabled = false;
            fail.enabled = true;
            bonusText.enabled = false;
        }
    }

    /// <summary>
    /// Tests one player's role objective against the manager's state and sets that player's
    /// completion or bonus flag; it never clears them. A role not listed below sets nothing.
    /// </summary>
    void checkObjectiveCompletion(string playerName, string playerRole)
    {
        bool simpleCompleted = false;
        bool bonusCompleted = false;

        switch (playerRole)
        {
            // Bandit: must have killed, be alive, be in the hideout, and have no Thief among its
            // victims.
            case "Bandit":
                if (GM.GetHasKilled(playerName))
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        //Is in Hideout
                        if (GM.GetLocation(playerName) == "hideout")
                        {
                            bool thiefKilled = false;
                            List<string> victims = GM.GetVictims(playerName);
                            for (int i = 0; i < victims.Count; i++)
                            {
                                if (GM.GetPlayerRole(victims[i]) == "Thief")
                                {
                                    thiefKilled = true;
                                }
                            }

                            if (thiefKilled == false)
                            {
                                simpleCompleted = true;
                            }
                        }
                    }
                }
                break;

            // Sheriff: any Bandit or Thief victim completes the objective, alive or not. The bonus
            // needs exactly two victims, both Bandit or Thief.
            case "Sheriff":
                if (GM.GetHasKilled(playerName))
                {
                    List<string> victims = GM.GetVictims(playerName);
                    for (int i = 0; i < victims.Count; i++)
                    {
                        if (GM.GetPlayerRole(victims[i]) == "Bandit" || GM.GetPlayerRole(victims[i]) == "Thief")
                        {
                            simpleCompleted = true;
                        }
                    }

                    if (victims.Count == 2)
                    {
                        if (GM.GetPlayerRole(victims[0]) == "Bandit" || GM.GetPlayerRole(victims[0]) == "Thief")
                        {
                            if (GM.GetPlayerRole(victims[1]) == "Bandit" || GM.GetPlayerRole(victims[1]) == "Thief")
                            {
                                bonusCompleted = true;
                            }
                        }
                    }
                }
                break;

            // Cowboy: no flag is set here. A living Cowboy's number is recorded for the Damsel
            // rule in Update.
            case "Cowboy":
                if (GM.GetDead(playerName) == false)
                {
                    switch (playerName)
                    {
                        case "p1":
                            cowboyPlayer = 1;
                            break;
                        case "p2":
                            cowboyPlayer = 2;
                            break;
                        case "p3":
                            cowboyPlayer = 3;
                            break;
                        case "p4":
                            cowboyPlayer = 4;
                            break;
                    }

                }
                break;

            // Damsel: being alive completes the Cowboy's objective. Her own objective also needs
            // her to have killed no one.
            case "Damsel":
                if (GM.GetDead(playerName) == false)
                {
                    damselAlive = true;

                    if (GM.GetHasKilled(playerName) == false)
                    {
                        simpleCompleted = true;
                    }

                }

                break;

            // Thief: must hold money, be alive and in the hideout, and have no Bandit among its
            // victims.
            case "Thief":

                if (GM.GetMoney(playerName))
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        if (GM.GetLocation(playerName) == "hideout")
                        {
                            simpleCompleted = true;
                            List<string> victims = GM.GetVictims(playerName);
                            for (int i = 0; i < victims.Count; i++)
                            {
                                if (GM.GetPlayerRole(victims[i]) == "Bandit")
                                {
                                    simpleCompleted = false;
                                }
                            }
                        }
                    }
                }
                break;

            // Bartender: must hold money, be alive and be in the saloon.
            case "Bartender":
                if (GM.GetMoney(playerName))
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        if (GM.GetLocation(playerName) == "saloon")
                        {
                            simpleCompleted = true;
                        }
                    }
                }
                break;

            // Drunk: must have killed, be alive, be in the saloon, and have a Bartender among its
            // victims.
            case "Drunk":
                if (GM.GetHasKilled(playerName))
                {
                    if (GM.GetDead(playerName) == false)
                    {
                        //if killed and alive
                        if (GM.GetLocation(playerName) == "saloon")
                        {
                            List<string> victims = GM.GetVictims(playerName);
                            for (int i = 0; i < victims.Count; i++)
                            {
                                if (GM.GetPlayerRole(victims[i]) == "Bartender")
                                {
                                    simpleCompleted = true;
                                }
                            }
                        }
                    }
                }
                break;

            // Renegade: no kill, money or location is needed.
            case "Renegade":
                if (GM.GetDead(playerName) == false)
                {
                    //if alive
                    simpleCompleted = true;
                }
                break;

            // Bounty Hunter: any Renegade among its victims completes the objective, whether the
            // hunter is alive or not.
            case "Bounty Hunter":
                if (GM.GetHasKilled(playerName))
                {
                    List<string> victims = GM.GetVictims(playerName);
                    for (int i = 0; i < victims.Count; i++)
                    {
                        if (GM.GetPlayerRole(victims[i]) == "Renegade")
                        {
                            simpleCompleted = true;
                        }
                    }
                }
                break;

            // Gunslinger: being alive with three players dead completes it, and exactly three
            // victims of its own adds the bonus. For example, the last one standing in a
            // four-player game after shooting the other three gets both.
            case "Gunslinger":
                if (GM.GetDead(playerName) == false)
                {
                    if (GM.playersDead == 3)
                    {
                        simpleCompleted = true;
                    }

                    if (GM.GetVictims(playerName).Count == 3)
                    {
                        bonusCompleted = true;
                    }
                }
                break;
        }

        //Simple Scoring for these players
        if (simpleCompleted)
        {
            // Player names outside p1 to p4 set no flag.
            switch (playerName)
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
            }
        }

        //bonus scoring for these players
        if (bonusCompleted)
        {
            switch (playerName)
            {
                case "p1":
                    p1_bonus = true;
                    break;
                case "p2":
                    p2_bonus = true;
                    break;
                case "p3":
                    p3_bonus = true;
                    break;
                case "p4":
                    p4_bonus = true;
                    break;
            }
        }
    }
}
