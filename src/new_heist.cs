using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Deals each player a secret role plus three decoy cards, then waits for every player to press a
/// ready button before loading the role reveal scene.
/// </summary>
public class new_heist : MonoBehaviour
{
    private manager GM;
    private SoundManager SM;

    string[] roleArray = { "Robber", "Cop", "Customer", "Banker", "Serial Killer", "Vigilante", "Equalizer", "Pacifist", "Martyr" };
    string[] roleArray2Player = { "Robber", "Cop", "Customer", "Banker", "Serial Killer", "Pacifist", "Martyr" };

    public List<string> theRolesHeist = new List<string>();

    [SerializeField] private Text counter;

    int sizeOfList;

    int buttonsPressed = 0;

    private bool canIncrease1 = true;
    private bool canIncrease2 = true;
    private bool canIncrease3 = true;
    private bool canIncrease4 = true;

    [SerializeField] private Text check1;
    [SerializeField] private Text check2;
    [SerializeField] private Text check3;
    [SerializeField] private Text check4;

    // Start is called before the first frame update
    void Start()
    {
        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        SM.ChangeSongs("heist_quiet");

        canIncrease1 = true;
        canIncrease2 = true;
        canIncrease3 = true;
        canIncrease4 = true;

        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        if (GM.numberOfPlayersInGame == 2)
        {
            // With two players the Vigilante and Equalizer are left out, so the deck has 7 cards
            // instead of 9.
            roleArray = roleArray2Player;
        }

        // Incremented on every heist start, so the counter shows rounds played since the manager
        // last reset it.
        GM.roundCounter++;
        counter.text = GM.roundCounter.ToString();

        GM.currentMode = "heist";
        GM.oneKillOnly = true;

        //Cleans up any values that remain and deals cards
        GM.DeleteAll();
        RefillList();
        if (GM.numberOfPlayersInGame == 2)
        {
            // Must match roleArray.Length, because AssignRoleHeist picks an index below
            // sizeOfList; RefillList already sets this value.
            sizeOfList = roleArray.Length;
            GM.SetPlayerRole("p1_role", AssignRoleHeist());
            GM.SetPlayerRole("p2_role", AssignRoleHeist());
        }
        else if (GM.numberOfPlayersInGame == 3)
        {
            sizeOfList = roleArray.Length;
            GM.SetPlayerRole("p1_role", AssignRoleHeist());
            GM.SetPlayerRole("p2_role", AssignRoleHeist());
            GM.SetPlayerRole("p3_role", AssignRoleHeist());
        }
        else
        {
            sizeOfList = roleArray.Length;
            GM.SetPlayerRole("p1_role", AssignRoleHeist());
            GM.SetPlayerRole("p2_role", AssignRoleHeist());
            GM.SetPlayerRole("p3_role", AssignRoleHeist());
            GM.SetPlayerRole("p4_role", AssignRoleHeist());
        }
     
        // If a Cop was dealt with no Robber, one random player is overwritten with Robber. That
        // player's own dealt role is lost, and the Cop may be the one replaced.
        if (GM.GetPlayerRole("p1") == "Cop" || GM.GetPlayerRole("p2") == "Cop" || GM.GetPlayerRole("p3") == "Cop" || GM.GetPlayerRole("p4") == "Cop")
        {
            if (GM.GetPlayerRole("p1") != "Robber" && GM.GetPlayerRole("p2") != "Robber" && GM.GetPlayerRole("p3") != "Robber" && GM.GetPlayerRole("p4") != "Robber")
            {
                if(GM.numberOfPlayersInGame == 2)
                {
                    switch(UnityEngine.Random.Range(1,3))//min, max is exclusive
                    {
                        case 1:
                            GM.SetPlayerRole("p1_role", "Robber");
                            break;
                        case 2:
                            GM.SetPlayerRole("p2_role", "Robber");
                            break;
                    };
                }else if(GM.numberOfPlayersInGame == 3)
                {
                    switch (UnityEngine.Random.Range(1, 4))
                    {
                        case 1:
                            GM.SetPlayerRole("p1_role", "Robber");
                            break;
                        case 2:
                            GM.SetPlayerRole("p2_role", "Robber");
                            break;
                        case 3:
                            GM.SetPlayerRole("p3_role", "Robber");
                            break;
                    };
                }else
                {
                    switch (UnityEngine.Random.Range(1, 5))//Random.Range(1,5) will only return 1-4
                    {
                        case 1:
                            GM.SetPlayerRole("p1_role", "Robber");
                            break;
                        case 2:
                            GM.SetPlayerRole("p2_role", "Robber");
                            break;
                        case 3:
                            GM.SetPlayerRole("p3_role", "Robber");
                            break;
                        case 4:
                            GM.SetPlayerRole("p4_role", "Robber");
                            break;
                    };
                    
                }
            }
        }
        // Each player's decoys come from a fresh full deck minus that player's real role, so
        // decoys never repeat the real card but can repeat other players' cards.
        RefillList();
        theRolesHeist.Remove(GM.GetPlayerRole("p1"));//removes p1's actual card
        // Keeps sizeOfList in step with the list after the removal, or AssignRoleHeist could index
        // past the end.
        sizeOfList--;

     

        // A real Robber draws three random decoys; anyone else gets Robber as exactly one decoy,
        // so every hand shows a Robber card.
        if(GM.GetPlayerRole("p1") == "Robber")
        {
            GM.SetPlayerFakeRole("p1_fake_role", AssignRoleHeist(), AssignRoleHeist(), AssignRoleHeist());
        }
        else
        {
            theRolesHeist.Remove("Robber");//Makes it so player doesn't get a fake card of robber if he's not actually a robber
            // Robber is removed from the deck first, so the other two decoys cannot also be
            // Robber.
            sizeOfList--;
            PutFakeRobber("p1_fake_role");
        }

        RefillList();
        theRolesHeist.Remove(GM.GetPlayerRole("p2"));//removes p2's actual card
        sizeOfList--;

        if(GM.GetPlayerRole("p2") == "Robber")
        {
            GM.SetPlayerFakeRole("p2_fake_role", AssignRoleHeist(), AssignRoleHeist(), AssignRoleHeist());
        }
        else
        {
            theRolesHeist.Remove("Robber");//Makes it so player doesn't get a fake card of robber if he's not actually a robber
            sizeOfList--;
            PutFakeRobber("p2_fake_role");
        }

        if (GM.numberOfPlayersInGame != 2)
        {
            RefillList();
            theRolesHeist.Remove(GM.GetPlayerRole("p3"));
            sizeOfList--;
            if(GM.GetPlayerRole("p3") == "Robber")
            {
                GM.SetPlayerFakeRole("p3_fake_role", AssignRoleHeist(), AssignRoleHeist(), AssignRoleHeist());
            }
            else
            {
                theRolesHeist.Remove("Robber");//Makes it so player doesn't get a fake card of robber if he's not actually a robber
                sizeOfList--;
                PutFakeRobber("p3_fake_role");
            }
        }
        if (GM.numberOfPlayersInGame == 4)
        {
            RefillList();
            theRolesHeist.Remove(GM.GetPlayerRole("p4"));
            sizeOfList--;
            if(GM.GetPlayerRole("p4") == "Robber")
            {
                GM.SetPlayerFakeRole("p4_fake_role", AssignRoleHeist(), AssignRoleHeist(), AssignRoleHeist());
            }
            else
            {
                theRolesHeist.Remove("Robber");
                sizeOfList--;
                PutFakeRobber("p4_fake_role");
            }
        }
    }

    /// <summary>
    /// Puts Robber in one of the three decoy slots, chosen at random from 1 to 3, and fills the
    /// other two from the deck.
    /// </summary>
    void PutFakeRobber(string playerFakeRole)//variables aren't global, but strings are instead, which means that we can just pass in the name and set the fake role to robber.
    {
        switch (UnityEngine.Random.Range(1, 4))//Random.Range(from inclusive, to exclusive)
        {
            case 1:
                GM.SetPlayerFakeRole(playerFakeRole, "Robber", AssignRoleHeist(), AssignRoleHeist());
                break;
            case 2:
                GM.SetPlayerFakeRole(playerFakeRole, AssignRoleHeist(), "Robber", AssignRoleHeist());
                break;
            case 3:
                GM.SetPlayerFakeRole(playerFakeRole, AssignRoleHeist(), AssignRoleHeist(), "Robber");
                break;
        };
    }
    // Update is called once per frame
    void Update()
    {
        // The canIncrease flag makes each player count only once toward buttonsPressed, however
        // long or often they press.
        if (canIncrease1 && GM.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "player_1"))
        {
            buttonsPressed++;
            canIncrease1 = false;
            check1.enabled = true;
        }
        if (canIncrease2 && GM.SetPlayerButton("p2_a", "p2_b", "p2_x", "p2_y", "player_2"))
        {
            buttonsPressed++;
            canIncrease2 = false;
            check2.enabled = true;
        }
        if (canIncrease3 && GM.numberOfPlayersInGame > 2 && GM.SetPlayerButton("p3_a", "p3_b", "p3_x", "p3_y", "player_3"))
        {
            buttonsPressed++;
            canIncrease3 = false;
            check3.enabled = true;
        }
        if (canIncrease4 && GM.numberOfPlayersInGame > 3 && GM.SetPlayerButton("p4_a", "p4_b", "p4_x", "p4_y", "player_4"))
        {
            buttonsPressed++;
            canIncrease4 = false;
            check4.enabled = true;
        }
        // Only the seats in play count, so the count reaches the player total once each has pressed.
        if (buttonsPressed == GM.numberOfPlayersInGame)
        {
            SceneManager.LoadScene("role_reveal");
        }
    }

    /// <summary>
    /// Draws a role without replacement. The list must hold at least one card and sizeOfList must
    /// equal its Count.
    /// </summary>
    public string AssignRoleHeist()
    {
        int returnIndex = UnityEngine.Random.Range(0, sizeOfList);
        string theRole = theRolesHeist[returnIndex];
        // Remove deletes the first matching string. The deck holds no duplicates, so that is
        // always the drawn card.
        theRolesHeist.Remove(theRolesHeist[returnIndex]);
        sizeOfList--;
        return theRole;
    }

    public void RefillList()
    {

        theRolesHeist.Clear();
        for (int i = 0; i < roleArray.Length; i++)
        {
            theRolesHeist.Add(roleArray[i]);
        }
        sizeOfList = roleArray.Length;
    }
}
