/*
 * Shows each player their role hidden among fake ones before a round. Each player has four button
 * labels: the button the game manager assigned shows the real role, and the rest show fake roles.
 * Names and scores are filled once in Start, and slots beyond the player count are hidden and
 * pre-readied. Once every shown player presses their a axis, or Enter is pressed, the objectives
 * scene for the game manager's current mode loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class reveal_roles : MonoBehaviour
{
    private bool p1_pressed;
    private bool p2_pressed;
    private bool p3_pressed;
    private bool p4_pressed;

    [SerializeField]
    private GameObject p3_items;
    [SerializeField]
    private GameObject p4_items;

    private manager GM;

    public Text check1;
    public Text check2;
    public Text check3;
    public Text check4;
    public Text name1;
    public Text name2;
    public Text name3;
    public Text name4;
    public Text score1;
    public Text score2;
    public Text score3;
    public Text score4;
    public Text p1y;
    public Text p1x;
    public Text p1b;
    public Text p1a;
    public Text p2y;
    public Text p2x;
    public Text p2b;
    public Text p2a;
    public Text p3y;
    public Text p3x;
    public Text p3b;
    public Text p3a;
    public Text p4y;
    public Text p4x;
    public Text p4b;
    public Text p4a;


    // Start is called before the first frame update
    void Start()
    {
        p1_pressed = false;
        p2_pressed = false;
        p3_pressed = false;
        p4_pressed = false;

        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        name1.text = GM.GetTheNames("p1");
        name2.text = GM.GetTheNames("p2");
        name3.text = GM.GetTheNames("p3");
        name4.text = GM.GetTheNames("p4");

        // Scores come from the game manager's running totals and are shown before the round
        // starts.
        score1.text = (GM.GetPlayerScore("p1")).ToString();
        score2.text = (GM.GetPlayerScore("p2")).ToString();
        score3.text = (GM.GetPlayerScore("p3")).ToString();
        score4.text = (GM.GetPlayerScore("p4")).ToString();

        Reveal("p1", p1a, p1b, p1x, p1y);
        Reveal("p2", p2a, p2b, p2x, p2y);
        Reveal("p3", p3a, p3b, p3x, p3y);
        Reveal("p4", p4a, p4b, p4x, p4y);

        // Three players hide slot 4, and two players also hide slot 3; counts above 3 hide
        // nothing.
        if(GM.numberOfPlayersInGame <= 3)
        {
            p4_items.SetActive(false);
            p4_pressed = true;
            if(GM.numberOfPlayersInGame == 2)
            {
                p3_items.SetActive(false);
                p3_pressed = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Press flags are only ever set, never cleared, so a player's check mark stays on once
        // shown.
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

        // && binds tighter than ||, so Enter alone is enough, whatever the press flags are.
        if (p1_pressed && p2_pressed && p3_pressed && p4_pressed || Input.GetKeyDown(KeyCode.Return))
        {
            // A mode not listed below loads nothing and leaves this screen up.
            if (GM.currentMode == "heist")
            {
                SceneManager.LoadScene("objectives");
            }
            else if(GM.currentMode == "high_noon")
            {
                SceneManager.LoadScene("objectives_high_noon");
            }
            else if(GM.currentMode == "agency")
            {
                SceneManager.LoadScene("objectives_new_agency");
            }
            else if (GM.currentMode == "summercamp")
            {
                SceneManager.LoadScene("objectives_summercamp");
            }
            else if(GM.currentMode == "warehouse")
            {
                SceneManager.LoadScene("objectives_warehouse");
            }
        }
    }

    /// <summary>
    /// The button holding the real role takes its spot, and the a label takes the fake that spot
    /// would have had, so each fake appears once. For button x, the x label shows the real role, b
    /// and y show fakes 1 and 3, and a shows fake 2. A button code other than a, b, x or y gives b,
    /// x and y fakes and leaves a's text unchanged.
    /// </summary>
    void Reveal(string playerNumber, Text a, Text b, Text x, Text y)
    {
        if(GM.GetPlayerButton(playerNumber) == 'b')
        {
            b.text = GM.GetPlayerRole(playerNumber);
        }
        else
        {
            b.text = GM.GetPlayerFakeRole(playerNumber, 1);
        }

        if (GM.GetPlayerButton(playerNumber) == 'x')
        {
            x.text = GM.GetPlayerRole(playerNumber);
        }
        else
        {
            x.text = GM.GetPlayerFakeRole(playerNumber, 2);
        }

        if (GM.GetPlayerButton(playerNumber) == 'y')
        {
            y.text = GM.GetPlayerRole(playerNumber);
        }
        else
        {
            y.text = GM.GetPlayerFakeRole(playerNumber, 3);
        }

        // Button a needs no swap, since b, x and y already hold fakes 1 to 3.
        if (GM.GetPlayerButton(playerNumber) == 'a')
        {
            a.text = GM.GetPlayerRole(playerNumber);
        }
        else if(GM.GetPlayerButton(playerNumber) == 'b')
        {
            a.text = GM.GetPlayerFakeRole(playerNumber, 1);
        }
        else if(GM.GetPlayerButton(playerNumber) == 'x')
        {
            a.text = GM.GetPlayerFakeRole(playerNumber, 2);
        }
        else if(GM.GetPlayerButton(playerNumber) == 'y')
        {
            a.text = GM.GetPlayerFakeRole(playerNumber, 3);
        }
    }

}
