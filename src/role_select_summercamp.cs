/*
 * Sets up a summer-camp round: it bumps and shows the round counter, marks the mode in the game
 * manager, clears prior player data and deals the four roles in roleArray to p1–p4 without
 * repeats. Each player then gets three fake roles drawn from the same set minus one copy of their
 * real role. AssignRoleSummercamp draws from theRolesSummercamp and relies on sizeOfList matching
 * its count, so each draw follows RefillList. Update then waits for each player to register
 * through the manager, or for F1/F3, and changes scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class role_select_summercamp : MonoBehaviour {

	private manager GM;
	private SoundManager SM;

	public List<string> theRolesSummercamp;
    private string[] roleArray = { "Killer", "Counselor", "Camper", "Camper" };
	private int sizeOfList;
	private int buttonsPressed;
	private bool canIncrease1,canIncrease2,canIncrease3,canIncrease4;

	[SerializeField]
	private Text check1;
	[SerializeField]
	private Text check2;
	[SerializeField]
	private Text check3;
	[SerializeField]
	private Text check4;
	[SerializeField]
	private Text counter;

	// Use this for initialization
	void Start () {
		check1.enabled = false;
		check2.enabled = false;
		check3.enabled = false;
		check4.enabled = false;

		SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
		SM.ChangeSongs("camp_quiet");

        canIncrease1 = true;
		canIncrease2 = true;
		canIncrease3 = true;
		canIncrease4 = true;

		GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

		GM.roundCounter++;
		counter.text = GM.roundCounter.ToString();

		GM.currentMode = "summercamp";
		GM.oneKillOnly = false;

		// Cleared before roles are set, so nothing from an earlier round carries into this one.
		GM.DeleteAll();
		RefillList();
		sizeOfList = roleArray.Length;
		GM.SetPlayerRole("p1_role",AssignRoleSummercamp());
		GM.SetPlayerRole("p2_role",AssignRoleSummercamp());
		GM.SetPlayerRole("p3_role",AssignRoleSummercamp());
		GM.SetPlayerRole("p4_role",AssignRoleSummercamp());

		// Example: p1 is a Camper. After the refill and removal, the list holds Killer, Counselor
		// and Camper, and sizeOfList is 3. The three draws below return those in random order and
		// empty the list.
		RefillList();
		theRolesSummercamp.Remove(GM.GetPlayerRole("p1"));
		sizeOfList--;
		GM.SetPlayerFakeRole("p1_fake_role", AssignRoleSummercamp(), AssignRoleSummercamp(), AssignRoleSummercamp());

        RefillList();
        theRolesSummercamp.Remove(GM.GetPlayerRole("p2"));
		sizeOfList--;
		GM.SetPlayerFakeRole("p2_fake_role", AssignRoleSummercamp(), AssignRoleSummercamp(), AssignRoleSummercamp());

        RefillList();
        theRolesSummercamp.Remove(GM.GetPlayerRole("p3"));
		sizeOfList--;
		GM.SetPlayerFakeRole("p3_fake_role", AssignRoleSummercamp(), AssignRoleSummercamp(), AssignRoleSummercamp());

        RefillList();
        theRolesSummercamp.Remove(GM.GetPlayerRole("p4"));
		sizeOfList--;
		GM.SetPlayerFakeRole("p4_fake_role",AssignRoleSummercamp(),AssignRoleSummercamp(), AssignRoleSummercamp());


	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.F3))
        {
            SceneManager.LoadScene("game_summercamp");
        }

        if (Input.GetKeyDown(KeyCode.F1))
        {
            SceneManager.LoadScene("role_reveal");
        }

        // canIncrease keeps each player from being counted more than once, so buttonsPressed can
        // reach exactly 4.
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

		if (canIncrease3 && GM.SetPlayerButton("p3_a", "p3_b", "p3_x", "p3_y", "player_3"))
		{
			buttonsPressed++;
			canIncrease3 = false;
			check3.enabled = true;
		}

		if (canIncrease4 && GM.SetPlayerButton("p4_a", "p4_b", "p4_x", "p4_y", "player_4"))
		{
			buttonsPressed++;
			canIncrease4 = false;
			check4.enabled = true;
		}

		if (buttonsPressed == 4)
		{
			SceneManager.LoadScene("role_reveal");
		}
	}

	/// <summary>
	/// The int Range excludes its upper bound, giving an index from 0 to sizeOfList - 1. Remove
	/// deletes the first equal string, which is fine for the duplicate "Camper" entries.
	/// </summary>
	public string AssignRoleSummercamp()
	{
		int num = Random.Range(0, sizeOfList); // Set range
		string role = theRolesSummercamp[num];
		theRolesSummercamp.Remove(theRolesSummercamp[num]);
		sizeOfList--;
		return role;
	}

	public void RefillList()
	{
		theRolesSummercamp.Clear();
		for (int i = 0; i < roleArray.Length; i++)
		{
			theRolesSummercamp.Add(roleArray[i]);
		}
		sizeOfList = roleArray.Length;
	}
}
