/*
 * Runs the warehouse mode's role-select screen. On start it registers a new round with the
 * persistent manager and clears the previous round's data. It then deals each of four players a
 * distinct real role and three distinct decoy roles from nine warehouse roles. It then waits until
 * every player has pressed a face button before loading the role reveal scene. Dealing draws
 * without replacement from theRolesWarehouse, whose length sizeOfList must mirror, and RefillList
 * restores both before each deal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class role_select_warehouse : MonoBehaviour {

    private manager GM;
    SoundManager SM;

    public List<string> theRolesWarehouse;
    /// <summary>
    /// The nine roles. Every draw list is rebuilt from this array.
    /// </summary>
    string[] roleArray = new string[] { "Transporter", "Dealer", "Undercover", "Boss", "Witness", "Snitch", "Driver", "Psycho", "Addict" };
    /// <summary>
    /// Must equal theRolesWarehouse.Count, because AssignRoleWarehouse draws indices below it.
    /// Every removal from the list is paired with a decrement.
    /// </summary>
    int sizeOfList;
    int buttonsPressed;
    /// <summary>
    /// Each flag lets a player's first press count toward buttonsPressed only once.
    /// </summary>
    bool canIncrease1;
    bool canIncrease2;
    bool canIncrease3;
    bool canIncrease4;

    [SerializeField]
    Text check1;
    [SerializeField]
    Text check2;
    [SerializeField]
    Text check3;
    [SerializeField]
    Text check4;

    [SerializeField]
    Text counter;


    // Use this for initialization
    void Start () {

        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        SM.ChangeSongs("warehouse_quiet");

        canIncrease1 = true;
        canIncrease2 = true;
        canIncrease3 = true;
        canIncrease4 = true;

        // The manager outlives scene loads, so roundCounter keeps rising by one per warehouse
        // round until EraseScores.
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        GM.roundCounter++;
        counter.text = GM.roundCounter.ToString();
        GM.currentMode = "warehouse";

        GM.oneKillOnly = false;
        // Clears the previous round's data before any roles are dealt.
        GM.DeleteAll();

        RefillList();
        // RefillList already set this to roleArray.Length.
        sizeOfList = roleArray.Length;

        // Four draws without replacement from nine roles give four different real roles.
        GM.SetPlayerRole("p1_role", AssignRoleWarehouse());
        GM.SetPlayerRole("p2_role", AssignRoleWarehouse());
        GM.SetPlayerRole("p3_role", AssignRoleWarehouse());
        GM.SetPlayerRole("p4_role", AssignRoleWarehouse());

        // ** These lines of code guarantee there will be a boss if an Undercover has been assigned. **
        if (GM.GetPlayerRole("p1") == "Undercover" || GM.GetPlayerRole("p2") == "Undercover" || GM.GetPlayerRole("p3") == "Undercover" || GM.GetPlayerRole("p4") == "Undercover") {

            if (GM.GetPlayerRole("p1") != "Boss" && GM.GetPlayerRole("p2") != "Boss" && GM.GetPlayerRole("p3") != "Boss" && GM.GetPlayerRole("p4") != "Boss") {

                // Range(1, 5) excludes 5, so one of the four players is chosen evenly and given
                // Boss, replacing the role that player had drawn.
                switch (Random.Range(1, 5)) {
                    case 1:
                        GM.SetPlayerRole("p1_role", "Boss");
                        break;
                    case 2:
                        GM.SetPlayerRole("p2_role", "Boss");
                        break;
                    case 3:
                        GM.SetPlayerRole("p3_role", "Boss");
                        break;
                    case (4):
                        GM.SetPlayerRole("p4_role", "Boss");
                        break;
                }
            }
        }

        // Each block refills all nine roles, removes this player's real role and decrements
        // sizeOfList to 8 to match, then draws three. Decoys never repeat and never equal the
        // player's own role, though they can match other players' roles.
        RefillList();
        theRolesWarehouse.Remove(GM.GetPlayerRole("p1")); //Remove p1's selected role so it can't appear among p1's fake roles
        sizeOfList--;
        GM.SetPlayerFakeRole("p1_fake_role", AssignRoleWarehouse(), AssignRoleWarehouse(), AssignRoleWarehouse());

        RefillList();
        theRolesWarehouse.Remove(GM.GetPlayerRole("p2"));
        sizeOfList--;
        GM.SetPlayerFakeRole("p2_fake_role", AssignRoleWarehouse(), AssignRoleWarehouse(), AssignRoleWarehouse());

        RefillList();
        theRolesWarehouse.Remove(GM.GetPlayerRole("p3"));
        sizeOfList--;
        GM.SetPlayerFakeRole("p3_fake_role", AssignRoleWarehouse(), AssignRoleWarehouse(), AssignRoleWarehouse());

        RefillList();
        theRolesWarehouse.Remove(GM.GetPlayerRole("p4"));
        sizeOfList--;
        GM.SetPlayerFakeRole("p4_fake_role", AssignRoleWarehouse(), AssignRoleWarehouse(), AssignRoleWarehouse());

    }

    // Update is called once per frame
    void Update () {

        // F4 skips straight to the warehouse game scene and F3 to the reveal, without waiting for
        // button presses.
        if (Input.GetKeyDown(KeyCode.F4)) {

            SceneManager.LoadScene("game_warehouse");
        }

        if (Input.GetKeyDown(KeyCode.F3)) {

            SceneManager.LoadScene("role_reveal");
        }

        // && short-circuits, so once a player has counted, their button is no longer read and the
        // letter stored in the manager stays the first one pressed.
        if (canIncrease1 && GM.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "player_1")) {
            buttonsPressed++;
            canIncrease1 = false;
            check1.enabled = true;
        }

        if (canIncrease2 && GM.SetPlayerButton("p2_a", "p2_b", "p2_x", "p2_y", "player_2")) {
            buttonsPressed++;
            canIncrease2 = false;
            check2.enabled = true;
        }

        if (canIncrease3 && GM.SetPlayerButton("p3_a", "p3_b", "p3_x", "p3_y", "player_3")) {
            buttonsPressed++;
            canIncrease3 = false;
            check3.enabled = true;
        }

        if (canIncrease4 && GM.SetPlayerButton("p4_a", "p4_b", "p4_x", "p4_y", "player_4")) {
            buttonsPressed++;
            canIncrease4 = false;
            check4.enabled = true;
        }

        // Reached only after all four players have each counted once.
        if (buttonsPressed == 4) {

            SceneManager.LoadScene("role_reveal");
        }
    }

    public string AssignRoleWarehouse() {
        //Picks a random role from the "theRolesWarehouse" list and removes it from that list and returns it as a string value 
        int randomPicker = Random.Range(0, sizeOfList);
        string role = theRolesWarehouse[randomPicker];
        // Remove by value drops the first match, which is the picked entry because all role names
        // are distinct.
        theRolesWarehouse.Remove(theRolesWarehouse[randomPicker]);
        sizeOfList--;
        return role;
    }

    public void RefillList() {
        // Restores all nine roles in array order and resets sizeOfList to match, undoing any
        // earlier draws.
        theRolesWarehouse.Clear();
        for (int i = 0; i < roleArray.Length; i++) {
            theRolesWarehouse.Add(roleArray[i]);
        }
        sizeOfList = roleArray.Length;
    }
}
