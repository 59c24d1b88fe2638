/*
 * Deals agency roles when the scene starts and then waits for every player to confirm. Each of the
 * four seats gets a distinct real role, drawn at random from the four in roleArray, and then three
 * fake roles, which are the other three roles in random order. Each frame it asks the manager's
 * SetPlayerButton whether a seat has confirmed, counts each seat once, and loads the role reveal
 * scene when all four have.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class role_select_agency : MonoBehaviour
{
    private manager GM; 
    private SoundManager SM;

    /// <summary>
    /// Working pool for random draws: RefillList resets it to all four roles, and AssignRoleAgency
    /// removes each role it draws.
    /// </summary>
    public List<string> theRolesAgency;
    private string[] roleArray = new string [] {"Agent", "Hitman", "Target", "Bodyguard"};
    /// <summary>
    /// Must equal theRolesAgency.Count, because AssignRoleAgency uses it as the draw range; every
    /// removal is paired with a decrement.
    /// </summary>
    private int sizeOfList;

    private int buttonsPressed;
    private bool canIncrease1;
    private bool canIncrease2;
    private bool canIncrease3;
    private bool canIncrease4;
    
    [SerializeField] private Text check1;
    [SerializeField] private Text check2;
    [SerializeField] private Text check3;
    [SerializeField] private Text check4;

    [SerializeField] private Text counter;

    private void Start()
    {
        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        SM.ChangeSongs("agency_quiet");


        canIncrease1 = true;
        canIncrease2 = true;
        canIncrease3 = true;
        canIncrease4 = true;
        
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        
        // Each visit to this scene adds one to the shared round count shown in counter.
        GM.roundCounter++;

        counter.text = GM.roundCounter.ToString();
        
        GM.currentMode = "agency";

        GM.oneKillOnly = false;
        
        GM.DeleteAll();
        
        RefillList();
        sizeOfList = roleArray.Length;
        
        // Four draws from a full pool of four give each seat a different role and leave the pool
        // empty.
        GM.SetPlayerRole("p1_role", AssignRoleAgency());
        GM.SetPlayerRole("p2_role", AssignRoleAgency());
        GM.SetPlayerRole("p3_role", AssignRoleAgency());
        GM.SetPlayerRole("p4_role", AssignRoleAgency());
        
        
        RefillList();
        // Removing the seat's real role leaves three, and the three draws below take all of them,
        // so the fake roles never repeat the real one.
        theRolesAgency.Remove(GM.GetPlayerRole("p1"));
        sizeOfList--;
        
        GM.SetPlayerFakeRole("p1_fake_role", AssignRoleAgency(), AssignRoleAgency(), AssignRoleAgency());
        
        RefillList();
        theRolesAgency.Remove(GM.GetPlayerRole("p2"));
        sizeOfList--;
        
        GM.SetPlayerFakeRole("p2_fake_role", AssignRoleAgency(), AssignRoleAgency(), AssignRoleAgency());

        RefillList();
        theRolesAgency.Remove(GM.GetPlayerRole("p3"));
        sizeOfList--;
        
        GM.SetPlayerFakeRole("p3_fake_role", AssignRoleAgency(), AssignRoleAgency(), AssignRoleAgency());

        RefillList();
        theRolesAgency.Remove(GM.GetPlayerRole("p4"));
        sizeOfList--;
        
        GM.SetPlayerFakeRole("p4_fake_role", AssignRoleAgency(), AssignRoleAgency(), AssignRoleAgency());
    }

    private void Update()
    {
        // canIncrease is checked first, so once a seat has confirmed, SetPlayerButton is no longer
        // called for it and buttonsPressed rises at most once per seat.
        if ( canIncrease1 && GM.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "player_1" ))
        {
            buttonsPressed++;
            canIncrease1 = false;
            check1.enabled = true;
        }
        if ( canIncrease2 && GM.SetPlayerButton("p2_a", "p2_b", "p2_x", "p2_y", "player_2" ))
        {
            buttonsPressed++;
            canIncrease2 = false;
            check2.enabled = true;
        }
        if ( canIncrease3 && GM.SetPlayerButton("p3_a", "p3_b", "p3_x", "p3_y", "player_3" ))
        {
            buttonsPressed++;
            canIncrease3 = false;
            check3.enabled = true;
        }
        if ( canIncrease4 && GM.SetPlayerButton("p4_a", "p4_b", "p4_x", "p4_y", "player_4" ))
        {
            buttonsPressed++;
            canIncrease4 = false;
            check4.enabled = true;
        }

        // This reaches 4 only after all four seats have confirmed.
        if (buttonsPressed == 4)
        {
            SceneManager.LoadScene("role_reveal");
        }
    }

    /// <summary>
    /// Picks a random index below sizeOfList, because Random.Range with ints excludes the upper
    /// bound, and removes that role so it cannot be drawn again. Example: from Agent, Hitman,
    /// Target, Bodyguard, index 2 returns Target and leaves three roles with sizeOfList at 3. On an
    /// empty pool the index lookup throws.
    /// </summary>
    public string AssignRoleAgency()
    {
        int random = Random.Range(0, sizeOfList);

        string roleToAssign = theRolesAgency [random];
        
        theRolesAgency.Remove(theRolesAgency[random]);
        sizeOfList--;

        return roleToAssign;
    }

    /// <summary>
    /// Rebuilds the pool in roleArray order and resets sizeOfList to match.
    /// </summary>
    public void RefillList()
    {
        theRolesAgency.Clear();
        for (int i = 0; i < roleArray.Length; i++)
        {
            theRolesAgency.Add(roleArray[i]);
        }

        sizeOfList = roleArray.Length;
    }
}
