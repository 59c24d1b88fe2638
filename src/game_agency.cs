using UnityEngine;

public class game_agency : MonoBehaviour {

    private manager GM;

    private int theAgent;
    private int theTarget;
    private int theHitman;
    private int theDecoy;

    [SerializeField]
    private GameObject[] tables;

    // Player Guns, if player has gun == TRUE
    // p1's gun is, p1_x
    // p2's gun is, p2_b
    // p3's gun is, p3_a
    // p4's gun is, p4_y
    [SerializeField]
    private GameObject[] playerGuns;

    // if agent found target or decoy.
    [SerializeField]
    private GameObject[] playerMarks;

    // timer for when marking is displayed;
    int decoyMarkCounter = 0;
    bool decoyMarkActive = false;

    int agentMarkCounter = 0;
    bool agentMarkActive = false;

    string decoyA;
    string decoyB;
    string decoyX;
    string decoyY;

    // holds the button pressed (if the player is an agent) to identicy themself as an agent
    string agentX;

    // the mark object
    GameObject decoyMark;

    GameObject agentMark;

    // boolean for when agent is touching table
    public bool agentTouchingTable = false;

    // hold correct table; for agent use only
    string correctTableLocal;

    // these are to keep the game objects at the right rotation
    Quaternion agentMarkFreezeRotate;
    Quaternion decoyMarkFreezeRotate;

    // Use this for initialization
    void Start () {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        // The role lookups must run first, because Start copies their results into GM and picks
        // buttons and marks from them.
        FindAgent();
        FindTarget();
        FindDecoy();
        FindHitman();

        // A role nobody holds leaves its index at 0.
        GM.agencyAgent = theAgent;
        GM.agencyTarget = theTarget;
        GM.agencyHitman = theHitman;
        GM.agencyDecoy = theDecoy;

        // Make all guns and marks invisible
        for (int i = 0; i < 4; i++)
        {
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
            default:
                decoyA = null;
                decoyB = null;
                decoyX = null;
                decoyY = null;
                decoyMark = null;
                break;
        }
        // Identify which mark belongs to the agent's character
        switch (theAgent)
        {
            case 1:
                agentMark = playerMarks[0];
                break;
            case 2:
                agentMark = playerMarks[1];
                break;
            case 3:
                agentMark = playerMarks[2];
                break;
            case 4:
                agentMark = playerMarks[3];
                break;
            default:
                agentX = null;
                agentMark = null;
                break;
        }
        // freeze the rotations for use later when the mark is turned back on after being off.
        agentMarkFreezeRotate = agentMark.GetComponent<Transform>().rotation;
        if (decoyMark != null)
        {
            decoyMarkFreezeRotate = decoyMark.GetComponent<Transform>().rotation;
        }
    }
	
	// Update is called once per frame
	void Update () {

        // Timers for marks visibility
        // decoy mark timer
        if (decoyMarkActive == true)
        {
            decoyMarkCounter -= 1;
            // The counter is set to 45 and hidden once it goes below 0, so the mark stays visible
            // for 46 frames.
            if (decoyMarkCounter < 0)
            {
                decoyMarkActive = false;
                decoyMark.SetActive(false);
            }
        }

        // agent mark timer
        if (agentMarkActive == true)
        {
            agentMarkCounter -= 1;
            if (agentMarkCounter < 0)
            {
                agentMarkActive = false;
                agentMark.SetActive(false);
            }
        }

        // The bodyguard's button must match the target's seat: X for seat 1, B for seat 2, A for
        // seat 3, Y for seat 4, as in the gun comment above. With no bodyguard nothing is read.
        if (decoyMark != null && ((Input.GetAxis(decoyA) > 0 && theTarget == 3) || (Input.GetAxis(decoyB) > 0 && theTarget == 2) || (Input.GetAxis(decoyX) > 0 && theTarget == 1) || (Input.GetAxis(decoyY) > 0  && theTarget == 4))) { 
            decoyMark.SetActive(true);
            decoyMark.GetComponent<Transform>().rotation = decoyMarkFreezeRotate;
            decoyMarkActive = true;
            // Every frame the matching button is held resets the counter, so the mark stays up
            // while the button is held.
            decoyMarkCounter = 45;
        }

        // GM.agencyTable is set elsewhere. The mark only shows when it names the target's colour
        // table.
        if (Input.GetAxis(agentX) > 0 && agentTouchingTable == true && GM.agencyTable == correctTableLocal)
        {
            agentMark.SetActive(true);
            agentMark.GetComponent<Transform>().rotation = agentMarkFreezeRotate;
            agentMarkActive = true;
            agentMarkCounter = 45;
        }

        // if the player does not have the role "Target", then they can have a gun.
        if (Input.GetAxis("p1_fire") < 0 && GM.GetPlayerRole("p1") != "Target") {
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

    // Check if "agent x" is tagged "player x"
    public void FindAgent()
    {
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

    // Check if "Player x" is tagged "Target"
    private void FindTarget()
    {
        // Each target seat has a fixed table colour: 1 blue, 2 red, 3 green, 4 yellow. The first
        // matching seat wins.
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

    // Check if "player x" is tagged "Hitman"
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

    // Check if "player x" is tagged "Decoy" Also known as "Bodyguard"
    private void FindDecoy()
    {
        // The role string is "Bodyguard"; this class calls that player the decoy.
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
