/*
 * Runs the summer camp results screen every frame. It works out each player's main and bonus
 * objectives from the game manager's roles, victims and deaths, awards points, checks for an
 * overall winner, and redraws names, roles, scores and pass or fail marks. Completion, bonus and
 * camperSurvived flags only ever turn true, and each canScore flag turns false after its first
 * award, so points are added once even though the checks repeat every frame. When all four players
 * press their a axis, or Enter is pressed, a found winner sends everyone to the main menu with
 * scores wiped; otherwise another random level loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class results_summercamp : MonoBehaviour
{
    private bool p1_complete;
    private bool p2_complete;
    private bool p3_complete;
    private bool p4_complete;

    private bool p1_bonus;
    private bool p2_bonus;
    private bool p3_bonus;
    private bool p4_bonus;

    /// <summary>
    /// Set by CheckVictory once a winner is found; it decides whether the continue press goes to
    /// the main menu or to another level.
    /// </summary>
    private bool gameDone;

    [SerializeField]
    private Text p1Name;
    [SerializeField]
    private Text p2Name;
    [SerializeField]
    private Text p3Name;
    [SerializeField]
    private Text p4Name;

    [SerializeField]
    private Text p1Role;
    [SerializeField]
    private Text p2Role;
    [SerializeField]
    private Text p3Role;
    [SerializeField]
    private Text p4Role;

    [SerializeField]
    private Text p1Score;
    [SerializeField]
    private Text p2Score;
    [SerializeField]
    private Text p3Score;
    [SerializeField]
    private Text p4Score;

    [SerializeField]
    private Text p1Pass;
    [SerializeField]
    private Text p2Pass;
    [SerializeField]
    private Text p3Pass;
    [SerializeField]
    private Text p4Pass;

    [SerializeField]
    private Text p1Fail;
    [SerializeField]
    private Text p2Fail;
    [SerializeField]
    private Text p3Fail;
    [SerializeField]
    private Text p4Fail;

    [SerializeField]
    private Text p1Bonus;
    [SerializeField]
    private Text p2Bonus;
    [SerializeField]
    private Text p3Bonus;
    [SerializeField]
    private Text p4Bonus;

    [SerializeField]
    private Text check1;
    [SerializeField]
    private Text check2;
    [SerializeField]
    private Text check3;
    [SerializeField]
    private Text check4;

    //victory texts

    [SerializeField]
    private Text p1Win;
    [SerializeField]
    private Text p2Win;
    [SerializeField]
    private Text p3Win;
    [SerializeField]
    private Text p4Win;

    private int fontSizeForNames = 20;
    /// <summary>
    /// Score clears the matching flag after a player's first award, so later frames add nothing
    /// more for that player.
    /// </summary>
    private bool p1_canScore = true;
    private bool p2_canScore = true;
    private bool p3_canScore = true;
    private bool p4_canScore = true;

    private int timer = 300;
    private int modeSelect;

    /// <summary>
    /// Turns false when the first winner text is shown, which stops any further victory checks.
    /// </summary>
    private bool vicPrint = true;

    private bool p1_presseda;
    private bool p2_presseda;
    private bool p3_presseda;
    private bool p4_presseda;


    private manager GM;
    private SoundManager SM;

    /// <summary>
    /// Set when any Camper is found alive and never cleared; the Counselor rule reads it, so the
    /// result depends on which checks have already run.
    /// </summary>
    bool camperSurvived;

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        SM.ChangeSongs("camp_quiet");

        modeSelect = Random.Range(1,6);


        // All bonus, check and win texts start hidden; Display and the input reads turn them on as
        // they are earned.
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
        //check completion of objectives
        checkObjectiveCompletion("p1", GM.GetPlayerRole("p1"));
        // Players are checked in slot order. A Counselor in an earlier slot than a surviving
        // Camper sees camperSurvived only on the next frame, and because the flags stick, the
        // result settles then and is scored then.
        checkObjectiveCompletion("p2", GM.GetPlayerRole("p2"));
        checkObjectiveCompletion("p3", GM.GetPlayerRole("p3"));
        checkObjectiveCompletion("p4", GM.GetPlayerRole("p4"));

        //scoring function
        Score(p1_complete, p1_canScore, 1, p1_bonus);
        Score(p2_complete, p2_canScore, 2, p2_bonus);
        Score(p3_complete, p3_canScore, 3, p3_bonus);
        Score(p4_complete, p4_canScore, 4, p4_bonus);

        // Runs after scoring, so a point earned this frame can already decide the winner.
        CheckVictory();

        //displaying texts
        Display("p1", p1Name, p1Role, p1Score, p1Pass, p1Fail, p1_complete, p1_bonus, p1Bonus);
        Display("p2", p2Name, p2Role, p2Score, p2Pass, p2Fail, p2_complete, p2_bonus, p2Bonus);
        Display("p3", p3Name, p3Role, p3Score, p3Pass, p3Fail, p3_complete, p3_bonus, p3Bonus);
        Display("p4", p4Name, p4Role, p4Score, p4Pass, p4Fail, p4_complete, p4_bonus, p4Bonus);

        //input reads
        if (Input.GetAxis("p1_a") > 0)
        {
            p1_presseda = true;
            check1.enabled = true;
        }
        if(Input.GetAxis("p2_a") > 0)
        {
            p2_presseda = true;
            check2.enabled = true;
        }
        if(Input.GetAxis("p3_a") > 0)
        {
            p3_presseda = true;
            check3.enabled = true;
        }
        if(Input.GetAxis("p4_a") > 0)
        {
            p4_presseda = true;
            check4.enabled = true;
        }

        //load a new level
        if((p1_presseda && p2_presseda && p3_presseda && p4_presseda) || Input.GetKeyDown(KeyCode.Return))
        {
            // gameDone is read at the moment of the press: with a winner the game returns to the
            // menu, and without one another random level loads.
            if(gameDone)
            {
                SM.ChangeSongs("main_theme");
                // LoadScene switches scenes only after this frame, so the score erase and
                // DeleteAll below still run on this manager first.
                SceneManager.LoadScene("main_menu");
                GM.EraseScores();
                GM.DeleteAll();
            }
            else
            {
                // Scores stay on the game manager, so they carry into the next round.
                GM.LoadRandomLevel_();
            }
        }
    }

    /// <summary>
    /// Gives one point for a completed main objective and one more for a bonus, once per player: a
    /// killer with three victims gains 2, and one with two victims gains 1. A bonus alone earns
    /// nothing. num picks the score field and canScore flag to use, and a num outside 1 to 4 does
    /// nothing.
    /// </summary>
    void Score(bool completedVar, bool canScore, int num, bool completedBonus)
    {
        if(completedVar)
        {
            if(canScore)
            {
                switch(num)
                {
                    case 1:
                        GM.p1_score++;
                        if(completedBonus)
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
    /// A player wins only with at least 10 points and strictly more than each of the other three.
    /// Scores of 10, 9, 4, 2 make p1 the winner, while a tie at 11 gives no winner, so play goes
    /// on. Because the comparisons are strict, at most one branch can pass.
    /// </summary>
    void CheckVictory()
    {
        if(vicPrint)
        {
            if (GM.p1_score >= 10 && GM.p1_score > GM.p2_score && GM.p1_score > GM.p3_score && GM.p1_score > GM.p4_score)
            {
                gameDone = true;
                p1Win.enabled = true;
                p1Win.text = (GM.GetTheNames("p1")) + " WINS!";
                vicPrint = false;
            }
            if (GM.p2_score >= 10 && GM.p2_score > GM.p1_score && GM.p2_score > GM.p3_score && GM.p2_score > GM.p4_score)
            {
                gameDone = true;
                p2Win.enabled = true;
                p2Win.text = (GM.GetTheNames("p2")) + " WINS!";
                vicPrint = false;
            }
            if (GM.p3_score >= 10 && GM.p3_score > GM.p2_score && GM.p3_score > GM.p1_score && GM.p3_score > GM.p4_score)
            {
                gameDone = true;
                p3Win.enabled = true;
                p3Win.text = (GM.GetTheNames("p3")) + " WINS!";
                vicPrint = false;
            }
            if (GM.p4_score >= 10 && GM.p4_score > GM.p2_score && GM.p4_score > GM.p3_score && GM.p4_score > GM.p1_score)
            {
                gameDone = true;
                p4Win.enabled = true;
                p4Win.text = (GM.GetTheNames("p4")) + " WINS!";
                vicPrint = false;
            }
        }
    }
    
    /// <summary>
    /// Refreshes one player's row from the game manager every frame. The bonus text shows only next
    /// to a pass, even when the bonus flag is set without the main objective.
    /// </summary>
    void Display(string playerNum, Text playerName, Text role, Text score, Text pass, Text fail, bool completed, bool bonus, Text bonusText)
    {
        playerName.text = GM.GetTheNames(playerNum);
        role.text = GM.GetPlayerRole(playerNum);
        score.text = (GM.GetPlayerScore(playerNum)).ToString();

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
    /// Works out main (completed) and bonus (bonusCompleted) objectives from the role. Killer: main
    /// at 2 or more victims, bonus at exactly 3. Camper: main if still alive. Counselor: main if
    /// they killed the killer while a camper lived (or killed nobody and a camper lived), voided if
    /// they killed a camper; bonus if they killed the killer while exactly one player is dead.
    /// </summary>
    void checkObjectiveCompletion(string playerName, string playerRole)
    {
        bool completed = false;
        bool bonusCompleted = false;

        switch(playerRole)
        {
            case "Killer":
                if(GM.GetVictims(playerName).Count >= 2)
                {
                    completed = true;
                    if(GM.GetVictims(playerName).Count == 3)
                    {
                        bonusCompleted = true;
                    }

                }
                break;
            case "Camper":
                if(GM.GetDead(playerName) == false)//if camper still alive
                {
                    completed = true;//camper has completed their objective
                    camperSurvived = true;
                }
                break;
            case "Counselor":
                bool killedCamper = false;
                List<string> victims = GM.GetVictims(playerName);
                for(int i = 0; i < victims.Count; i++)
                {
                    // Killing the killer completes the objective only if camperSurvived was
                    // already set by an earlier Camper check.
                    if(GM.GetPlayerRole(victims[i]) == "Killer" && camperSurvived)
                    {
                        completed = true;
                    }
                    // This bonus is not reset by the camper-kill rule below.
                    if(GM.GetPlayerRole(victims[i]) == "Killer" && GM.playersDead == 1)
                    {
                        bonusCompleted = true;
                    }
                    if(GM.GetPlayerRole(victims[i]) == "Camper")
                    {
                        killedCamper = true;
                    }
                }
                // A counselor who killed no one still completes if a camper lived; with any
                // victims, only killing the killer counts.
                if(victims.Count == 0 && camperSurvived)
                {
                    completed = true;
                }
                // Applied last, so a camper among the victims cancels any completion set above:
                // victims Killer and Camper, with a camper alive, still fail.
                if(killedCamper)
                {
                    completed = false;
                }
                break;
            default:
                break;
        }

        //after list of if's, set the variable appropriate to the player number if completed. otherwise its automatically false.
        if(completed)
        {
            // Only true is ever written, so a false result on a later frame leaves an earlier true
            // in place. Player names other than p1 to p4 are ignored.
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

        //if bonus objective is completed, set a duplicate boolean

        if(bonusCompleted)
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
