/*
 * Scores one arena round and then waits for players to continue. Each frame, a seat the manager
 * does not report dead is marked passed and earns one shared point the first time. The match
 * winner check then runs and each seat's name, score and pass or fail label is refreshed. Once all
 * four seats press A, or keypad minus is pressed, a decided match returns to the main menu after
 * clearing scores, and an undecided one loads another level through the manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class results_arena : MonoBehaviour
{
    private manager GM;
    
    SoundManager SM;

    /// <summary>
    /// Cleared by Score after it adds a seat's point, so each surviving seat scores once per scene
    /// however many frames it stays alive.
    /// </summary>
    private bool p1_canScore = true;
    private bool p2_canScore = true;
    private bool p3_canScore = true;
    private bool p4_canScore = true;
    /// <summary>
    /// Only ever set true, so a seat counted as alive keeps its pass even if the manager later
    /// reports it dead in this scene.
    /// </summary>
    private bool p1_complete;
    private bool p2_complete;
    private bool p3_complete;
    private bool p4_complete;

    private int fontSizeForNames = 20;

    [SerializeField] private Text p1Name;
    [SerializeField] private Text p2Name;
    [SerializeField] private Text p3Name;
    [SerializeField] private Text p4Name;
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

    private int timer = 300;
    private bool vicPrint = true;
    private bool gameDone;
    private int modeSelect;

    /// <summary>
    /// Latched per seat, so one A press is enough and the button need not be held.
    /// </summary>
    private bool p1_pressed;
    private bool p2_pressed;
    private bool p3_pressed;
    private bool p4_pressed;

    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();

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

        SM.ChangeSongs("arena_quiet");
        
        modeSelect = Random.Range(1, 6);
    }

    /// <summary>
    /// Adds one point to the chosen seat's shared score when it passed and has not yet scored, then
    /// clears that seat's canScore field. canScore arrives as a copy, which is why the field rather
    /// than the parameter is cleared. A num outside 1 to 4 does nothing.
    /// </summary>
    void Score(bool completedVar, bool canScore, int num)
    {
        if (completedVar)
        {
            if (canScore)
            {
                switch (num)
                {
                    case 1:
                        GM.p1_score++;
                        p1_canScore = false;
                        break;
                    case 2:
                        GM.p2_score++;
                        p2_canScore = false;
                        break;
                    case 3:
                        GM.p3_score++;
                        p3_canScore = false;
                        break;
                    case 4:
                        GM.p4_score++;
                        p4_canScore = false;
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Declares a winner only for a seat with at least 10 points and strictly more than every other
    /// seat: 10, 9, 9, 9 makes p1 the winner, while 12, 12, 0, 0 names nobody and the match
    /// continues. vicPrint stops the banner from being set again once shown.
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
    /// Pulls the seat's name and score from the manager each frame, so points added by Score this
    /// frame show at once. Exactly one of the pass and fail labels is enabled.
    /// </summary>
    void Display(string playerNum, Text playerName, Text score, Text pass, Text fail, bool completed)
    {
        playerName.text = GM.GetTheNames(playerNum);
        score.text = GM.GetPlayerScore(playerNum).ToString();
        if (completed)
        {
            pass.enabled = true;
            fail.enabled = false;
        }
        else
        {
            pass.enabled = false;
            fail.enabled = true;
        }
    }

    void Update()
    {
        // Pass flags, then points, then victory, then labels: each step reads what the step before
        // it wrote in this same frame.
        checkObjectiveCompletion("p1");
        checkObjectiveCompletion("p2");
        checkObjectiveCompletion("p3");
        checkObjectiveCompletion("p4");

        Score(p1_complete, p1_canScore, 1);
        Score(p2_complete, p2_canScore, 2);
        Score(p3_complete, p3_canScore, 3);
        Score(p4_complete, p4_canScore, 4);

        CheckVictory();

        Display("p1", p1Name, p1Score, p1Pass, p1Fail, p1_complete);
        Display("p2", p2Name, p2Score, p2Pass, p2Fail, p2_complete);
        Display("p3", p3Name, p3Score, p3Pass, p3Fail, p3_complete);
        Display("p4", p4Name, p4Score, p4Pass, p4Fail, p4_complete);
        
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

        // Keypad minus skips the wait for all four presses.
        if ((p1_pressed && p2_pressed && p3_pressed && p4_pressed) || (Input.GetKeyDown(KeyCode.KeypadMinus)))
        {
            // gameDone is set only by CheckVictory, once a seat has won.
            if (gameDone)
            {
                    SM.ChangeSongs("main_theme");
                    // LoadScene switches scenes on the next frame, so the manager calls below
                    // still run in this one.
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
    /// A seat passes if the manager does not report it dead. This mode has no role check, and a
    /// dead seat's flag is left as it was.
    /// </summary>
    void checkObjectiveCompletion(string playerName)
    {
        if (!GM.GetDead(playerName))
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
    }
}
