/*
 * Drives the agency round's role visuals. At Start it reads each seat's role from the game manager
 * and maps the bodyguard, target and agent to seats 1 to 4. It then picks their input axis names
 * and mark objects. Each frame it counts down visible marks and shows the agent's mark when the
 * agent presses X at the target's table. It shows the bodyguard's mark when they press the button
 * matching the target's seat, and reveals guns for non-target players who press fire.
 */
using UnityEngine;

public class game_agency_new : MonoBehaviour {

    private manager GM;

    /// <summary>
    /// Seat numbers 1 to 4 for each role, left at 0 when no seat has that role.
    /// </summary>
    private int theAgent;
    private int theTarget;
    private int theHitman;
    private int theDecoy;

    // Strings for the Decoy Buttons
    string decoyA;
    string decoyB;
    string decoyX;
    string decoyY;

    [SerializeField]
    private GameObject[] tables;
    [SerializeField]
    private GameObject[] playerGuns;

    [SerializeField]
    private GameObject[] playerMarks;

    /// <summary>
    /// Frames left before a shown mark is hidden; each reveal sets it to 45.
    /// </summary>
    int agentMarkCounter = 0;
    int decoyMarkCounter;

    private bool agentMarkActive = false;
    private bool decoyMarkActive = false;

    // strings for the agent buttons
    string agentX;

    GameObject agentMark;
    GameObject decoyMark;

    // boolean for when agent is touching table
    public bool agentTouchingTable = false;

    // hold correct table; for agent use only
    string correctTableLocal;

    /// <summary>
    /// Rotations captured at Start and reapplied each time a mark is shown, so a mark reappears at
    /// its starting rotation.
    /// </summary>
    Quaternion agentMarkFreezeRotate;
    Quaternion decoyMarkFreezeRotate;

    // Use this for initialization
    void Start () {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        // Seat numbers must be set before the switches below turn them into axis names and marks.
        FindDecoy();
        FindTarget();
        FindAgent();
        // Make all guns and marks invisible
        for (int i = 0; i < 4; i++)
        {
            // Everything starts hidden; Update only turns guns on and toggles marks.
            playerGuns[i].SetActive(false);
            playerMarks[i].SetActive(false);
        }
        // Identify which characters can find the target, and by which button
        switch (theDecoy)
        {
            case 1:
                decoyA = "p1_a";
                decoyB = "p1_b";
                decoyX = "p1_x";
                decoyY = "p1_y";
                decoyMark = playerMarks[0];
                break;
            case 2:
                decoyA = "p2_a";
                decoyB = "p2_b";
                decoyX = "p2_x";
                decoyY = "p2_y";
                decoyMark = playerMarks[1];
                break;
            case 3:
                decoyA = "p3_a";
                decoyB = "p3_b";
                decoyX = "p3_x";
                decoyY = "p3_y";
                decoyMark = playerMarks[2];
                break;
            case 4:
                decoyA = "p4_a";
                decoyB = "p4_b";
                decoyX = "p4_x";
                decoyY = "p4_y";
                decoyMark = playerMarks[3];
                break;
            // With no bodyguard the axis names and mark stay null, which the decoy check in Update
            // tests for.
            default:
                decoyA = null;
                decoyB = null;
                decoyX = null;
                decoyY = null;
                decoyMark = null;
                break;
        }
        // Sets agentX again, matching FindAgent, and picks the agent's mark by seat.
        switch (theAgent)
        {
            case 1:
                agentMark = playerMarks[0];
                agentX = "p1_x";
                break;
            case 2:
                agentMark = playerMarks[1];
                agentX = "p2_x";
                break;
            case 3:
                agentMark = playerMarks[2];
                agentX = "p3_x";
                break;
            case 4:
                agentMark = playerMarks[3];
                agentX = "p4_x";
                break;
            default:
                agentX = null;
                agentMark = null;
                break;
        }
        agentMarkFreezeRotate = agentMark.GetComponent<Transform>().rotation;
        if (decoyMark != null)
        {
            decoyMarkFreezeRotate = decoyMark.GetComponent<Transform>().rotation;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {

        // Timers for marks visibility
        // agent mark timer
        if (agentMarkActive == true)
        {
            // Set to 45 on a reveal, the counter reaches -1 on the 46th later frame and the mark
            // is hidden; holding the button resets it to 45 each frame.
            agentMarkCounter -= 1;
            if (agentMarkCounter < 0)
            {
                agentMarkActive = false;
                agentMark.SetActive(false);
            }
        }

        // decoy mark timer
        if (decoyMarkActive == true)
        {
            decoyMarkCounter -= 1;
            if (decoyMarkCounter < 0)
            {
                decoyMarkActive = false;
                decoyMark.SetActive(false);
            }
        }

        // Requires the public agentTouchingTable flag, which this class never sets, and
        // GM.agencyTable equal to the target's table from FindTarget, for example table_red when
        // seat 2 is the target.
        if (Input.GetAxis(agentX) > 0 && agentTouchingTable == true && GM.agencyTable == correctTableLocal)
        {
            agentMark.SetActive(true);
            agentMark.GetComponent<Transform>().rotation = agentMarkFreezeRotate;
            agentMarkActive = true;
            agentMarkCounter = 45;
        }

        // Same button-to-seat rule as game_agency: X for seat 1, B for 2, A for 3, Y for 4. With
        // no bodyguard the axis names are null, so they are not read.
        if (decoyMark != null && ((Input.GetAxis(decoyA) > 0 && theTarget == 3) || (Input.GetAxis(decoyB) > 0 && theTarget == 2) || (Input.GetAxis(decoyX) > 0 && theTarget == 1) || (Input.GetAxis(decoyY) > 0  && theTarget == 4))) { 
            // Revealing restores the captured rotation and restarts the 45-frame countdown.
            decoyMark.SetActive(true);
            decoyMark.GetComponent<Transform>().rotation = decoyMarkFreezeRotate;
            decoyMarkActive = true;
            decoyMarkCounter = 45;
        }

        // if the player does not have the role "Target", then they can have a gun.
        if (Input.GetAxis("p1_fire") < 0 && GM.GetPlayerRole("p1") != "Target")
        {
            // Fire axes trigger on negative values; a shown gun is not hidden again anywhere in
            // this class.
            playerGuns[0].SetActive(true);
        }
        if (Input.GetAxis("p2_fire") < 0 && GM.GetPlayerRole("p2") != "Target")
        {
            playerGuns[1].SetActive(true);
        }
        if (Input.GetAxis("p3_fire") < 0 && GM.GetPlayerRole("p3") != "Target")
        {
            playerGuns[2].SetActive(true);
        }
        if (Input.GetAxis("p4_fire") < 0 && GM.GetPlayerRole("p4") != "Target")
        {
            playerGuns[3].SetActive(true);
        }
    }

    // Find which player is the agent, and use the appropriate "x" button for that character
    public void FindAgent()
    {
        // Seats are checked p1 to p4 and the first Agent wins; with none, theAgent stays 0 and
        // agentX null.
        if (GM.GetPlayerRole("p1") == "Agent")
        {
            theAgent = 1;
            agentX = "p1_x";
        }
        else if (GM.GetPlayerRole("p2") == "Agent")
        {
            theAgent = 2;
            agentX = "p2_x";
        }
        else if (GM.GetPlayerRole("p3") == "Agent")
        {
            theAgent = 3;
            agentX = "p3_x";
        }
        else if (GM.GetPlayerRole("p4") == "Agent")
        {
            theAgent = 4;
            agentX = "p4_x";
        }
    }

    // Find which player is the target, and set colors accordingly
    private void FindTarget()
    {
        // Also publishes the target's table to GM.correctTable: seat 1 is blue, 2 red, 3 green, 4
        // yellow, and with no target correctTableLocal stays null.
        if (GM.GetPlayerRole("p1") == "Target")
        {
            theTarget = 1;
            GM.correctTable = "table_blue";
            correctTableLocal = "table_blue";
        }
        else if (GM.GetPlayerRole("p2") == "Target")
        {
            theTarget = 2;
            GM.correctTable = "table_red";
            correctTableLocal = "table_red";
        }
        else if (GM.GetPlayerRole("p3") == "Target")
        {
            theTarget = 3;
            GM.correctTable = "table_green";
            correctTableLocal = "table_green";
        }
        else if (GM.GetPlayerRole("p4") == "Target")
        {
            theTarget = 4;
            GM.correctTable = "table_yellow";
            correctTableLocal = "table_yellow";
        }
    }

    // Find which player is the hitman
    private void FindHitman()
    {
        if (GM.GetPlayerRole("p1") == "Hitman")
        {
            theHitman = 1;
        }
        else if (GM.GetPlayerRole("p2") == "Hitman")
        {
            theHitman = 2;
        }
        else if (GM.GetPlayerRole("p3") == "Hitman")
        {
            theHitman = 3;
        }
        else if (GM.GetPlayerRole("p4") == "Hitman")
        {
            theHitman = 4;
        }
    }

    // Find which player is the decoy
    private void FindDecoy()
    {
        // Matches the role name Bodyguard; the first such seat wins, and with none theDecoy stays
        // 0, so Start takes the default branch.
        if (GM.GetPlayerRole("p1") == "Bodyguard")
        {
            theDecoy = 1;
        }
        else if (GM.GetPlayerRole("p2") == "Bodyguard")
        {
            theDecoy = 2;
        }
        else if (GM.GetPlayerRole("p3") == "Bodyguard")
        {
            theDecoy = 3;
        }
        else if (GM.GetPlayerRole("p4") == "Bodyguard")
        {
            theDecoy = 4;
        }
    }
}
