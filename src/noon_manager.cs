/*
 * Lets the Bounty Hunter test a guess at the Renegade's identity while standing in the jailhouse.
 * Start hides all four player marks and finds which player number holds the Renegade and which
 * holds the Bounty Hunter. It also stores the hunter's mark and button axis names. In Update,
 * pressing the hunter's button that maps to the Renegade's number shows the hunter's mark for a
 * short, frame-counted time.
 */
using UnityEngine;
using XInputDotNetPure;

public class noon_manager : MonoBehaviour
{

    [SerializeField]
    GameObject[] playerMarks;
    GameObject hunterMark;

    manager GM;

    string hunterA;
    string hunterB;
    string hunterX;
    string hunterY;
    string theHunter;
  
    /// <summary>
    /// Player number 1 to 4 of the Renegade. It stays 0 when no player has that role, and then no
    /// button shows the mark.
    /// </summary>
    int theRenegade;

    /// <summary>
    /// Frames left before the mark hides again. Each correct press sets it to 45.
    /// </summary>
    int markCounter = 0;
    Quaternion hunterMarkFreezeRotate;
    bool markOn = false;


    // Use this for initialization
    void Start()
    {
        for(int i = 0; i < 4; i++)
        {
            playerMarks[i].SetActive(false);
        }


        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        if (GM.GetPlayerRole("p1") == "Renegade")
        {
            theRenegade = 1; //p1
        }
        else if (GM.GetPlayerRole("p2") == "Renegade")
        {
            theRenegade = 2; //p2
        }
        else if (GM.GetPlayerRole("p3") == "Renegade")
        {
            theRenegade = 3; //p3
        }
        else if (GM.GetPlayerRole("p4") == "Renegade")
        {
            theRenegade = 4; //p4
        }

        if (GM.GetPlayerRole("p1") == "Bounty Hunter")
        {
            theHunter = "p1";
            hunterMark = playerMarks[0];
            hunterA = "p1_a";
            hunterB = "p1_b";
            hunterX = "p1_x";
            hunterY = "p1_y";

        }
        else if (GM.GetPlayerRole("p2") == "Bounty Hunter")
        {
            theHunter = "p2";
            hunterMark = playerMarks[1];
            hunterA = "p2_a";
            hunterB = "p2_b";
            hunterX = "p2_x";
            hunterY = "p2_y";
        }
        else if (GM.GetPlayerRole("p3") == "Bounty Hunter")
        {
            theHunter = "p3";
            hunterMark = playerMarks[2];
            hunterA = "p3_a";
            hunterB = "p3_b";
            hunterX = "p3_x";
            hunterY = "p3_y";
        }
        else if (GM.GetPlayerRole("p4") == "Bounty Hunter")
        {
            theHunter = "p4";
            hunterMark = playerMarks[3];
            hunterA = "p4_a";
            hunterB = "p4_b";
            hunterX = "p4_x";
            hunterY = "p4_y";
        }

        if(theHunter != null)
        {
            // Stores the mark's world rotation at start, so each reveal can restore it.
            hunterMarkFreezeRotate = hunterMark.transform.rotation;
        }
    


    }

    // Update is called once per frame
    void Update()
    {
        // Counts down once per frame, and the mark hides on the frame the counter drops below
        // zero. A single reveal therefore lasts 46 frames, so its duration depends on frame rate.
        if (markOn)
        {
            markCounter--;
            if (markCounter < 0)
            {
                hunterMark.SetActive(false);
                markOn = false;
            }
        }

        if (GM.GetLocation(theHunter) == "jailhouse")
        {
            // Each face button stands for one player: X for 1, B for 2, A for 3, Y for 4. Only the
            // button matching the Renegade's number shows the mark, and holding it keeps
            // restarting the countdown.
            if (Input.GetAxis(hunterA) > 0 && theRenegade == 3)
            {
                hunterMark.SetActive(true);
                hunterMark.transform.rotation = hunterMarkFreezeRotate;
                markOn = true;
                markCounter = 45;
            }
            if (Input.GetAxis(hunterB) > 0 && theRenegade == 2)
            {
                hunterMark.SetActive(true);
                hunterMark.transform.rotation = hunterMarkFreezeRotate;
                markOn = true;
                markCounter = 45;
            }
            if (Input.GetAxis(hunterX) > 0 && theRenegade == 1)
            {
                hunterMark.SetActive(true);
                hunterMark.transform.rotation = hunterMarkFreezeRotate;
                markOn = true;
                markCounter = 45;
            }
            if (Input.GetAxis(hunterY) > 0 && theRenegade == 4)
            {
                hunterMark.SetActive(true);
                hunterMark.transform.rotation = hunterMarkFreezeRotate;
                markOn = true;
                markCounter = 45;
            }
        }



    }





}
