/*
 * Sets up a High Noon round and waits for every player to confirm. Start adds one to the shared
 * round counter and clears the manager's state. It then draws one or two scenarios that give
 * random players set or neutral roles through the manager, and finally hands each player three
 * distinct decoy roles, none equal to their real one. The playerNumbers and neutralRoles fields
 * shrink across both scenario draws, so a later draw does not reuse a player or neutral role an
 * earlier one took. Update shows a check mark as each player presses, and once the count matches
 * the player count it loads the role reveal scene.
 */
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class new_high_noon : MonoBehaviour
{

    private manager GM;
    private SoundManager SM;

    /// <summary>
    /// Player numbers still free to receive a role. ScenarioSelector removes each player it
    /// assigns, so a second scenario only draws from those left.
    /// </summary>
    public List<int> playerNumbers = new List<int>() { 1, 2, 3, 4 };

    /// <summary>
    /// Neutral roles still available. Scenarios remove the neutral roles they hand out as set
    /// roles, and AssignNeutralRoles removes its first draw.
    /// </summary>
    public List<string> neutralRoles = new List<string>() { "Thief", "Bandit", "Bartender", "Gunslinger" };

    /// <summary>
    /// Working pool for decoy roles. RefillList rebuilds it from roleArray before each player's
    /// draw, and it shrinks as roles are picked.
    /// </summary>
    public List<string> theRolesHighNoon;
    string[] roleArray = new string[] { "Bandit", "Sheriff", "Cowboy", "Damsel", "Thief", "Bartender", "Drunk", "Renegade", "Bounty Hunter", "Gunslinger" };
    /// <summary>
    /// Upper bound for the random index in AssignRoleHighNoon. RefillList resets it to 10, and each
    /// removal lowers it by one.
    /// </summary>
    int sizeOfList;


    //Check Marks
    int buttonsPressed;
    /// <summary>
    /// Per-player latches, so each controller adds to buttonsPressed at most once.
    /// </summary>
    bool canIncrease1;
    bool canIncrease2;
    bool canIncrease3;
    bool canIncrease4;

    [SerializeField]
    Text counter;

    [SerializeField]
    Text check1;
    [SerializeField]
    Text check2;
    [SerializeField]
    Text check3;
    [SerializeField]
    Text check4;


    void Start()
    {
        //Check Marks
        check1.enabled = false;
        check2.enabled = false;
        check3.enabled = false;
        check4.enabled = false;

		//Audio Manager
		SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
		SM.ChangeSongs("high_noon_quiet");

        //Check Marks
        canIncrease1 = true;
        canIncrease2 = true;
        canIncrease3 = true;
        canIncrease4 = true;


        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        // The round counter lives on the shared manager, so it grows by one each time this scene
        // starts, and the counter text shows it.
        GM.roundCounter++;
        counter.text = GM.roundCounter.ToString();
        GM.currentMode = "high_noon";
        GM.oneKillOnly = false;
        GM.DeleteAll();

        //create role list
        RefillList();


        //get scenario
        sizeOfList = 9;
        // Random.Range with int arguments excludes the upper bound, so the first scenario is 1 to
        // 5 and the second is 2 to 6. Scenario 1 already places three set roles plus one neutral
        // role, so it is used alone. Any other first scenario places two players, and a second,
        // different scenario covers the remaining two.
        int chosenScenario = Random.Range(1, 6); //1 - 5
        ScenarioSelector(chosenScenario);
        if (chosenScenario != 1)
        {
            int secondScenario = Random.Range(2, 7);
            // Redraws until the second scenario differs from the first. For example, a first 4
            // rules out a second 4, which would hand out Bounty Hunter and Renegade again.
            while (secondScenario == chosenScenario)
            {
                secondScenario = Random.Range(2, 7);
            }
            ScenarioSelector(secondScenario);
        }




        //assign fake roles, p1
        RefillList();
        // Removing the player's real role first keeps it out of their decoys. With 10 roles, the
        // three picks come from 9, then 8, then 7 entries, so the decoys are also distinct from
        // each other.
        theRolesHighNoon.Remove(GM.GetPlayerRole("p1"));
        sizeOfList--;
        GM.SetPlayerFakeRole("p1_fake_role", AssignRoleHighNoon(), AssignRoleHighNoon(), AssignRoleHighNoon());


        //assign fake roles, p2
        RefillList();
        theRolesHighNoon.Remove(GM.GetPlayerRole("p2"));
        sizeOfList--;
        GM.SetPlayerFakeRole("p2_fake_role", AssignRoleHighNoon(), AssignRoleHighNoon(), AssignRoleHighNoon());


        //assign fake roles, p3
        RefillList();
        theRolesHighNoon.Remove(GM.GetPlayerRole("p3"));
        sizeOfList--;
        GM.SetPlayerFakeRole("p3_fake_role", AssignRoleHighNoon(), AssignRoleHighNoon(), AssignRoleHighNoon());


        // The fourth player only gets decoys in a four-player game.
        if (GM.numberOfPlayersInGame == 4)
        {
            //assign fake roles, p4
            RefillList();
            theRolesHighNoon.Remove(GM.GetPlayerRole("p4"));
            sizeOfList--;
            GM.SetPlayerFakeRole("p4_fake_role", AssignRoleHighNoon(), AssignRoleHighNoon(), AssignRoleHighNoon());
        }
    }


    /// <summary>
    /// Assigns the roles for one scenario. Each loop pass takes a random player out of
    /// playerNumbers and a random role out of the scenario's list, then stores it through
    /// AssignSetRole. Case 6 instead gives the first two remaining players neutral roles and skips
    /// the loop, because timesToLoop stays 0.
    /// </summary>
    void ScenarioSelector(int theScenario)
    {
        List<string> setRolesList = null;
        int timesToLoop = 0;


        switch (theScenario)
        {
            case 1:
                //3 of the players are assigned particular roles, and 2 neutral roles are removed from the neutral roles
                timesToLoop = 3;
                setRolesList = new List<string>() { "Thief", "Bandit", "Sheriff" };
                neutralRoles.Remove("Thief");
                neutralRoles.Remove("Bandit");
                break;
            case 2:
                //2 of the players are assigned particular roles
                timesToLoop = 2;
                setRolesList = new List<string>() { "Damsel", "Cowboy" };
                break;
            case 3:
                //2 of the players are assigned particular roles, and 1 neutral role is removed from the neutral roles
                timesToLoop = 2;
                setRolesList = new List<string>() { "Drunk", "Bartender" };
                neutralRoles.Remove("Bartender");
                break;
            case 4:
                //2 set roles, nothing removed from neutral roles
                timesToLoop = 2;
                setRolesList = new List<string>() { "Bounty Hunter", "Renegade" };
                break;
            case 5:
                //2 of the players are assigned particular roles, and 2 neutral roles are removed from the neutral roles
                timesToLoop = 2;
                setRolesList = new List<string>() { "Thief", "Bandit" };
                neutralRoles.Remove("Thief");
                neutralRoles.Remove("Bandit");
                break;
            case 6:
                //2 of the players are assigned neutral roles
                AssignNeutralRoles(playerNumbers[0], playerNumbers[1]);
                break;
        }

        int count = 0;
        int randNum;
        int indNum;
        string randRole;

        while (count < timesToLoop)
        {
            randNum = Random.Range(0, playerNumbers.Count);
            indNum = playerNumbers[randNum];
            playerNumbers.Remove(indNum);

            randNum = Random.Range(0, setRolesList.Count);
            randRole = setRolesList[randNum];
            setRolesList.Remove(randRole);

            AssignSetRole(indNum, randRole);

            count++;
        }

        // Only scenario 1 sets three players. The one player left in playerNumbers gets a neutral
        // role, which with Thief and Bandit removed is Bartender or Gunslinger. Passing 0 as the
        // second player skips the second draw.
        if (timesToLoop == 3)
        {
            AssignNeutralRoles(playerNumbers[0], 0);
        }
    }




    /// <summary>
    /// Draws a random neutral role for playerNum1 and removes it from the list. Unless playerNum2
    /// is 0, it then draws another role for playerNum2 from what remains, so the two roles always
    /// differ.
    /// </summary>
    void AssignNeutralRoles(int playerNum1, int playerNum2)
    {
        int randNum = Random.Range(0, neutralRoles.Count);
        string randRole = neutralRoles[randNum];
        neutralRoles.Remove(randRole);

        switch (playerNum1)
        {
            case 1:
                GM.SetPlayerRole("p1_role", randRole);
                break;
            case 2:
                GM.SetPlayerRole("p2_role", randRole);
                break;
            case 3:
                GM.SetPlayerRole("p3_role", randRole);
                break;
            case 4:
                GM.SetPlayerRole("p4_role", randRole);
                break;
        }

        if (playerNum2 != 0)
        {
            randNum = Random.Range(0, neutralRoles.Count);
            randRole = neutralRoles[randNum];
            switch (playerNum2)
            {
                case 1:
                    GM.SetPlayerRole("p1_role", randRole);
                    break;
                case 2:
                    GM.SetPlayerRole("p2_role", randRole);
                    break;
                case 3:
                    GM.SetPlayerRole("p3_role", randRole);
                    break;
                case 4:
                    GM.SetPlayerRole("p4_role", randRole);
                    break;
            }
        }
    }






    /// <summary>
    /// Writes the role to the manager slot for the player number. In a game without four players,
    /// player number 4 matches no case and its role is not stored.
    /// </summary>
    void AssignSetRole(int playerNum, string theSetRole)
    {
        if (GM.numberOfPlayersInGame == 4)
        {
            switch (playerNum)
            {
                case 1:
                    GM.SetPlayerRole("p1_role", theSetRole);
                    break;
                case 2:
                    GM.SetPlayerRole("p2_role", theSetRole);
                    break;
                case 3:
                    GM.SetPlayerRole("p3_role", theSetRole);
                    break;
                case 4:
                    GM.SetPlayerRole("p4_role", theSetRole);
                    break;
            }
        }
        else
        {
            switch (playerNum)
            {
                case 1:
                    GM.SetPlayerRole("p1_role", theSetRole);
                    break;
                case 2:
                    GM.SetPlayerRole("p2_role", theSetRole);
                    break;
                case 3:
                    GM.SetPlayerRole("p3_role", theSetRole);
                    break;
            }
        }
    }



    /// <summary>
    /// Players 3 and 4 are only polled when the game has that many players. Each controller counts
    /// once through its latch, so buttonsPressed can reach numberOfPlayersInGame exactly.
    /// </summary>
    void Update()
    {


        //Check Marks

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

        // Loads the reveal once every player in the game has pressed; the fourth controller
        // counts only in a four-player game.
        if (buttonsPressed == GM.numberOfPlayersInGame)
        {
            SceneManager.LoadScene("role_reveal");
        }
    }




    //Picks a random role from the list for the fake roles.
    public string AssignRoleHighNoon()
    {
        // The index stays below sizeOfList. After a refill and one removal, that bound starts at 9
        // and drops with each pick.
        int randNum = Random.Range(0, sizeOfList);
        string role = theRolesHighNoon[randNum];
        theRolesHighNoon.Remove(theRolesHighNoon[randNum]); //Each role gets removed as it is picked
        sizeOfList--;
        return role;
    }







    /// <summary>
    /// Resets the decoy pool to all ten roles in roleArray and sets sizeOfList to match. This
    /// undoes the removals from the previous player's draw.
    /// </summary>
    public void RefillList()
    {
        theRolesHighNoon.Clear();
        for (int i = 0; i < roleArray.Length; i++)
        {
            theRolesHighNoon.Add(roleArray[i]);
        }
        sizeOfList = roleArray.Length;
    }




}
