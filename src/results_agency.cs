/*
 * Scores one agency round and then waits for players to continue. Each frame it uses the manager's
 * state to work out whether each seat met its role's goal, and adds that seat's points to the
 * shared score once. It then checks for a match winner and refreshes every seat's name, role,
 * score, pass, fail and bonus labels. A seat's A press lights its check mark. Once all four have
 * pressed, or keypad minus is pressed, a decided match returns to the main menu with the scores
 * cleared, and an undecided one loads another level through the manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class results_agency : MonoBehaviour
{
    private manager GM;

    SoundManager SM;

    /// <summary>
    /// Each seat scores at most once per scene: Score clears its flag after adding points, so later
    /// frames where the seat is still complete add nothing.
    /// </summary>
    private bool p1_canScore = true;
    private bool p2_canScore = true;
    private bool p3_canScore = true;
    private bool p4_canScore = true;
    /// <summary>
    /// Set true by checkObjectiveCompletion and never cleared in this class, so a seat that met its
    /// goal on any frame stays passed for the rest of the scene.
    /// </summary>
    private bool p1_complete;
    private bool p2_complete;
    private bool p3_complete;
    private bool p4_complete;

    private bool p1_bonus;
    private bool p2_bonus;
    private bool p3_bonus;
    private bool p4_bonus;

    private int fontSizeForNames = 20;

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
    [SerializeField] private Text p1Bonus;
    [SerializeField] private Text p2Bonus;
    [SerializeField] private Text p3Bonus;
    [SerializeField] private Text p4Bonus;
    [SerializeField] private Text check1;
    [SerializeField] private Text check2;
    [SerializeField] private Text check3;
    [SerializeField] private Text check4;

    [SerializeField] private Text p1Win;
    [SerializeField] private Text p2Win;
    [SerializeField] private Text p3Win;
    [SerializeField] private Text p4Win;

    private int timer = 300;
    private bool gameDone;
    /// <summary>
    /// Shared between seats: it is written when a Target seat is checked and read when a Bodyguard
    /// seat is checked. A Bodyguard checked before the Target in p1 to p4 order therefore sees the
    /// value left from the previous frame, which is false on the first frame.
    /// </summary>
    private bool targetAlive;
    private bool hitmanAlive;
    private bool correctTable;
    private bool vicPrint = true;
    private int modeSelect;
    private bool wentLoud;

    /// <summary>
    /// Latched per seat, so one A press is enough and the seat need not hold the button while the
    /// others press.
    /// </summary>
    private bool p1_presseda;
    private bool p2_presseda;
    private bool p3_presseda;
    private bool p4_presseda;

    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();

        SM.ChangeSongs("agency_quiet");

        modeSelect = Random.Range(1, 6);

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
    void Update()
    {
        // Completion is updated before Score reads it and before CheckVictory reads the scores, so
        // points earned this frame can decide the match on the same frame.
        checkObjectiveCompletion("p1", GM.GetPlayerRole("p1"));
        checkObjectiveCompletion("p2", GM.GetPlayerRole("p2"));
        checkObjectiveCompletion("p3", GM.GetPlayerRole("p3"));
        checkObjectiveCompletion("p4", GM.GetPlayerRole("p4"));

        // The canScore argument is a copy of the field, but Score clears the field itself, so the
        // next frame's call passes false.
        Score(p1_complete, p1_canScore, 1, p1_bonus);
        Score(p2_complete, p2_canScore, 2, p2_bonus);
        Score(p3_complete, p3_canScore, 3, p3_bonus);
        Score(p4_complete, p4_canScore, 4, p4_bonus);

        CheckVictory();

        // Display runs after scoring, so the score labels already include points added this frame.
        Display("p1", p1Name, p1Role, p1Score, p1Pass, p1Fail, p1_complete, p1_bonus, p1Bonus);
        Display("p2", p2Name, p2Role, p2Score, p2Pass, p2Fail, p2_complete, p2_bonus, p2Bonus);
        Display("p3", p3Name, p3Role, p3Score, p3Pass, p3Fail, p3_complete, p3_bonus, p3Bonus);
        Display("p4", p4Name, p4Role, p4Score, p4Pass, p4Fail, p4_complete, p4_bonus, p4Bonus);

        // Any axis value above zero counts as a press, and the flag and check mark stay on
        // afterwards.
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

        // Keypad minus skips the wait for all four presses.
        if ((p1_presseda && p2_presseda && p3_presseda && p4_presseda) || Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            // gameDone is set only by CheckVictory, once a seat has won.
            if (gameDone)
            {
                SM.ChangeSongs("main_theme");
                // LoadScene switches scenes on the next frame, so the manager calls below still
                // run in this one.
                SceneManager.LoadScene("main_menu");
                GM.EraseScores();
                GM.DeleteAll();
            }
            else
            {
                GM.LoadRandomLevel_();
            }
        }
    }

    /// <summary>
    /// Adds one point to the seat's shared score in the manager, and a second when completedBonus
    /// is set, then clears that seat's canScore field. num picks the seat from 1 to 4, and any
    /// other value does nothing. Example: seat 2, complete with the bonus and with canScore true,
    /// raises p2_score by 2, and every later call for seat 2 adds nothing.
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
                        if (completedBonus)
                        {
                            GM.p1_score++;
                        }
                        p1_canScore = false;
                        break;
                    case 2:
                        GM.p2_score++;
                        if (completedBonus)
                        {
                            GM.p2_score++;
                        }
                        p2_canScore = false;
                        break;
                    case 3:
                        GM.p3_score++;
                        if (completedBonus)
                        {
                            GM.p3_score++;
                        }
                        p3_canScore = false;
                        break;
                    case 4:
                        GM.p4_score++;
                        if (completedBonus)
                        {
                            GM.p4_score++;
                        }
                        p4_canScore = false;
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A seat wins only with at least 10 points and strictly more than every other seat, so a tie
    /// at the top such as 11, 11, 4, 2 names no winner and play goes on. Only one seat can pass
    /// these tests, and vicPrint stops further checks once a winner is shown.
    /// </summary>
    void CheckVictory()
    {
        if (vicPrint)
        {
            if (GM.p1_score >= 10 && GM.p1_score > GM.p2_score && GM.p1_score > GM.p3_score && GM.p1_score > GM.p4_score)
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

    /// <summary>
    /// Rewrites one seat's name, role and score labels from the manager every frame and shows
    /// either the pass or the fail label. The bonus label appears only when the seat both passed
    /// and has its bonus flag set.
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
        else if (!completed)
        {
            pass.enabled = false;
            fail.enabled = true;
            bonusText.enabled = false;
        }
    }

    /// <summary>
    /// Uses the manager's state to decide whether the seat named playerName met the goal for
    /// playerRole and, if so, sets that seat's complete flag. A false result never clears a flag
    /// set earlier, and unknown roles or seat names leave the flags unchanged.
    /// </summary>
    void checkObjectiveCompletion(string playerName, string playerRole)
    {
        bool completed = false;
        bool bonusComplete = false;

        switch (playerRole)
        {
            // A living Target passes when GetMoney is true and GetLocation returns "dance"; this
            // branch also records, for Bodyguard checks, whether the Target is alive.
            case "Target":
                if (!GM.GetDead(playerName))
                {
                    targetAlive = true;
                    if (GM.GetMoney(playerName) && GM.GetLocation(playerName) == "dance")
                    {
                        completed = true;
                        break;
                    }
                }
                else
                {
                    targetAlive = false;
                    break;
                }
                break;
            // A Bodyguard passes while targetAlive is set; otherwise it passes if any seat it
            // killed holds the Hitman role.
            case "Bodyguard":
                if (targetAlive)
                {
                    completed = true;
                    break;
                }
                else if (GM.GetHasKilled(playerName))
                {
                    List<string> victims = GM.GetVictims(playerName);
                    for (int i = 0; i < victims.Count; i++)
                    {
                        if (GM.GetPlayerRole(victims[i]) == "Hitman")
                        {
                            completed = true;
                        }
                    }
                }
                break;
            // A living Hitman passes if any of its victims holds the Target role; a dead Hitman
            // fails even after that kill.
            case "Hitman":
                if (!GM.GetDead(playerName))
                {
                    List<string> victims = GM.GetVictims(playerName);
                    for (int i = 0; i < victims.Count; i++)
                    {
                        if (GM.GetPlayerRole(victims[i]) == "Target")
                        {
                            completed = true;
                        }
                    }
                }
                break;
            // An Agent passes when the manager's placedCorrectTable is set and the Agent is alive;
            // otherwise, alive or dead, having killed the Bodyguard also counts.
            case "Agent":
                if (GM.placedCorrectTable && !GM.GetDead(playerName))
                {
                    completed = true;
                    break;
                }
                else
                {
                    List<string> victims = GM.GetVictims(playerName);
                    for (int i = 0; i < victims.Count; i++)
                    {
                        if (GM.GetPlayerRole(victims[i]) == "Bodyguard")
                        {
                            completed = true;
                        }
                    }
                }
                break;
            default:
                break;
        }

        if (completed)
        {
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
                default:
                    break;
            }
        }
        if (bonusComplete)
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
                default:
                    break;
            }
        }
    }
}
