/*
 * Scores one round by checking, every frame, each player's role objective through the game manager
 * and latching per-player completion and bonus flags. Each completed player is awarded points
 * exactly once. A winner is sought among the manager's scores, the score sheet is redrawn, and the
 * scene waits for all four players to confirm. checkObjectiveCompletion and Update share
 * undercoverPlayer and bossComplete, so the undercover result depends on the boss check made
 * earlier in the same frame. After confirmation, either a finished game returns to the main menu
 * with scores wiped, or another random level is loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class results_warehouse : MonoBehaviour {

	private manager GM;

	private SoundManager SM;

	[SerializeField]
	private Text p1Name;
	[SerializeField]
	private Text p2Name;
	[SerializeField]
	private Text p3Name;
	[SerializeField]
	private Text p4Name;
	[SerializeField]
	private Text p1Role;
	[SerializeField]
	private Text p2Role;
	[SerializeField]
	private Text p3Role;
	[SerializeField]
	private Text p4Role;
	[SerializeField]
	private Text p1Score;
	[SerializeField]
	private Text p2Score;
	[SerializeField]
	private Text p3Score;
	[SerializeField]
	private Text p4Score;
	[SerializeField]
	private Text p1Pass;
	[SerializeField]
	private Text p2Pass;
	[SerializeField]
	private Text p3Pass;
	[SerializeField]
	private Text p4Pass;
	[SerializeField]
	private Text p1Fail;
	[SerializeField]
	private Text p2Fail;
	[SerializeField]
	private Text p3Fail;
	[SerializeField]
	private Text p4Fail;

	[SerializeField]
	private Text check1;
	[SerializeField]
	private Text check2;
	[SerializeField]
	private Text check3;
	[SerializeField]
	private Text check4;

	[SerializeField]
	private Text p1Bonus;
	[SerializeField]
	private Text p2Bonus;
	[SerializeField]
	private Text p3Bonus;
	[SerializeField]
	private Text p4Bonus;

	[SerializeField]
	private Text p1Win;
	[SerializeField]
	private Text p2Win;
	[SerializeField]
	private Text p3Win;
	[SerializeField]
	private Text p4Win;

	/// <summary>
	/// Completion and bonus flags are only ever set to true here, so a goal met on any frame stays
	/// met for the rest of the scene.
	/// </summary>
	private bool p1_complete = false, p2_complete = false, p3_complete = false, p4_complete = false;
	private bool p1_bonus = false, p2_bonus = false, p3_bonus = false, p4_bonus = false;
	private bool gameDone;
	private int fontSizeForNames = 20;
	/// <summary>
	/// Cleared by Score the first time a completed player is paid, which keeps points from being
	/// added again on every later frame.
	/// </summary>
	private bool p1_canScore = true, p2_canScore = true, p3_canScore = true, p4_canScore = true;


	/// <summary>
	/// Holds the 1-based number of the Undercover player, or 0 when none was found or a victim
	/// check failed. Update reads it to mark that player complete.
	/// </summary>
	private int undercoverPlayer;

	private int timer = 300;
	private bool vicPrint = true;

	private bool p1_pressed, p2_pressed, p3_pressed, p4_pressed;
	private bool bossComplete;

	private int modeSelect;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

		SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
		SM.ChangeSongs("heist_quiet");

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

		// Random.Range with ints excludes the upper bound, so this yields 1 to 5.
		modeSelect = Random.Range(1, 6);
    }

	// Update is called once per frame

	void Update()
	{

		checkObjectiveCompletion("p1", GM.GetPlayerRole("p1"));
		checkObjectiveCompletion("p2", GM.GetPlayerRole("p2"));
		checkObjectiveCompletion("p3", GM.GetPlayerRole("p3"));
		checkObjectiveCompletion("p4", GM.GetPlayerRole("p4"));

		// The undercover player succeeds whenever the boss objective is not met. Because a
		// complete flag is never cleared, one such frame is enough.
		if(!bossComplete)
        {
			switch (undercoverPlayer)
			{
				case 1:
					p1_complete = true;
					break;
				case 2:
					p2_complete = true;
					break;
				case 3:
					p3_complete = true;
					break;
				case 4:
					p4_complete = true;
					break;
			}

		}

		// Runs after the objective checks so points reflect this frame's flags. It must also run
		// before CheckVictory so a winning point is counted the same frame.
		Score(p1_complete, p1_canScore, 1, p1_bonus);
		Score(p2_complete, p2_canScore, 2, p2_bonus);
		Score(p3_complete, p3_canScore, 3, p3_bonus);
		Score(p4_complete, p4_canScore, 4, p4_bonus);
		CheckVictory();

		Display("p1", p1Name, p1Role, p1Score, p1Pass, p1Fail, p1_complete, p1_bonus, p1Bonus);
		Display("p2", p2Name, p2Role, p2Score, p2Pass, p2Fail, p2_complete, p2_bonus, p2Bonus);
		Display("p3", p3Name, p3Role, p3Score, p3Pass, p3Fail, p3_complete, p3_bonus, p3Bonus);
		Display("p4", p4Name, p4Role, p4Score, p4Pass, p4Fail, p4_complete, p4_bonus, p4Bonus);

		if (Input.GetAxis("p1_a") > 0f)
		{
			p1_pressed = true;
			check1.enabled = true;
		}

		if (Input.GetAxis("p2_a") > 0f)
		{
			p2_pressed = true;
			check2.enabled = true;
		}

		if (Input.GetAxis("p3_a") > 0f)
		{
			p3_pressed = true;
			check3.enabled = true;
		}

		if (Input.GetAxis("p4_a") > 0f)
		{
			p4_pressed = true;
			check4.enabled = true;
		}

		// Each A press latches, so the players may confirm at different times. F3 skips the wait.
		if ((p1_pressed && p2_pressed && p3_pressed && p4_pressed) || Input.GetKeyDown(KeyCode.F3))
		{
			if (gameDone)
			{
				SM.ChangeSongs("main_theme");
				SceneManager.LoadScene("main_menu");
				// LoadScene takes effect after the current frame, so these manager calls still run
				// before the menu appears.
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
	/// canScore arrives by value, so the matching field is cleared inside each case. Example: a
	/// completed player with the bonus gains 2 points, then nothing more.
	/// </summary>
	void Score(bool completedVar, bool canScore, int num, bool completedBonus)
    {
		if (completedVar)
		{
			if (canScore)
			{
				switch (num)
				{
					case 1:
						GM.p1_score++;
						if (completedBonus)
							{ GM.p1_score++; }
                        p1_canScore = false;
						break;
					case 2:
						GM.p2_score++;
						if (completedBonus)
							{ GM.p2_score++; }
						p2_canScore = false;
						break;
					case 3:
						GM.p3_score++;
						if (completedBonus)
							{ GM.p3_score++; }
						p3_canScore = false;
						break;
					case 4:
						GM.p4_score++;
						if (completedBonus)
							{ GM.p4_score++; }
						p4_canScore = false;
						break;
				}
			}
		}
	}


	/// <summary>
	/// A winner needs at least 10 points and strictly more than each other player. With 12 and 12
	/// at the top, neither wins. vicPrint stops the check after the first winner, and gameDone
	/// changes what confirmation does.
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
	/// The bonus label appears only for a completed player. Otherwise the fail label shows and the
	/// bonus stays hidden.
	/// </summary>
	void Display(string playerNum, Text playerName, Text role, Text score, Text pass, Text fail, bool completed, bool bonus, Text bonusText)
	{
		playerName.text = GM.GetTheNames(playerNum);
		role.text = GM.GetPlayerRole(playerNum);
		score.text = GM.GetPlayerScore(playerNum).ToString();

		if(completed)
		{
			pass.enabled = true;
			fail.enabled = false;
			if(bonus)
			{
				bonusText.enabled = true;
			}
			else
			{
				bonusText.enabled = false;
			}
		}
		else
		{
			pass.enabled = false;
			fail.enabled = true;
			bonusText.enabled = false;
		}

	}



	/// <summary>
	/// Decides from game-manager queries whether one player's role goal holds right now. Only a
	/// success is written back, and Witness can also grant the bonus. Roles not listed here never
	/// complete.
	/// </summary>
	void checkObjectiveCompletion(string playerName, string playerRole)
    {
		bool goalMet = false;

		bool grandSlam = false;

		switch (playerRole)
        {
			case "Transporter":
                if (GM.GetDead(playerName) == false) {
                    if (GM.GetLocation(playerName) == "exit")
                    {
						// The true flag selects the drop list checked here; Addict passes false.
						// Any entry equal to "office" meets the goal.
						List<string> boxDrops = GM.GetPlayerDrop(playerName, true);

						if (boxDrops.Count > 0) {

                            for (int i = 0; i < boxDrops.Count; i++)
                            {
                                if (boxDrops[i] == "office")
                                {
                                    goalMet = true;
                                }
                            }
						}
					}
                }
				break;

			case "Dealer":
                if (GM.GetDead(playerName) == false) {
                    if (GM.GetLocation(playerName) == "office") {

                        if(GM.GetMoney(playerName) == true)
                        {
                            goalMet = true;
                        }
                    }
                }
                break;

			case "Undercover":
				switch (playerName)
				{
					case "p1":
						undercoverPlayer = 1;
						break;
					case "p2":
						undercoverPlayer = 2;
						break;
					case "p3":
						undercoverPlayer = 3;
						break;
					case "p4":
						undercoverPlayer = 4;
						break;
				}
				
				// goalMet ends up matching only the last victim checked. Any victim without a kill
				// clears undercoverPlayer. With no victims, goalMet stays false but
				// undercoverPlayer remains set.
				List<string> victims = GM.GetVictims(playerName);

				for (int i = 0; i < victims.Count; i++)
				{
					if (GM.GetHasKilled(victims[i]))
					{
						goalMet = true;
					}
					else
					{
						goalMet = false;
						undercoverPlayer = 0;
					}
				}
				break;

			case "Boss":

				if (GM.GetDead(playerName) == false)
				{
					if (GM.GetMoney(playerName) == true)
                    {

						// With an Undercover player in the game, the boss must have that player
						// among their victims. With none, staying alive with money suffices.
						if (GM.GetPlayerRole("p1") == "Undercover" || GM.GetPlayerRole("p2") == "Undercover" || GM.GetPlayerRole("p3") == "Undercover" || GM.GetPlayerRole("p4") == "Undercover")
						{
							List<string> victims_ = GM.GetVictims(playerName);

							for (int i = 0; i < victims_.Count; i++)
							{
								if (GM.GetPlayerRole(victims_[i]) == "Undercover")
								{
									goalMet = true;
									bossComplete = true;
								}
							}
						}
						else
                        {
							goalMet = true;
							bossComplete = true;
						}
					}
				}
                // Resetting here lets the undercover check in Update follow the boss's current
                // state each frame.
                if(!goalMet)
                {
					bossComplete = false;
				}
				break;
            case "Witness":
				if(GM.GetDead(playerName) == false && GM.GetHasFired(playerName) == false)
                {
					goalMet = true;
                }
				else if(GM.GetDead(playerName) == false && GM.GetVictims(playerName).Count >= 2)
                {
					goalMet = true;
					grandSlam = true;
				}
				break;

			case "Snitch":
				if (GM.GetDead(playerName) == false && GM.GetHasKilled(playerName) == true && GM.GetLocation(playerName) == "exit" && GM.GetPlayerStolen(playerName) == true)
				{
					List<string> victims_ = GM.GetVictims(playerName);

					if (victims_.Count > 0) {

						for (int i = 0; i < victims_.Count; i++)
						{
							// The stolen item's owner must be one of this player's victims.
							if (GM.GetItemOwner(playerName) == victims_[i])
							{
								goalMet = true;
							}
						}
					}
				}
				break;

			case "Driver":
				if(GM.GetDead(playerName) == false && GM.GetLocation(playerName) == "truck") {
					if(GM.GetHasKilled(playerName) == true) {
						// finalKiller uses the "player_N" form, so "p2" becomes "player_2" for the
						// comparison. A driver who has killed must have made the final kill; one
						// who has not killed only needs to be alive in the truck.
						if (GM.finalKiller == playerName.Replace("p", "player_"))
						{
							goalMet = true;
						}
                    }
					else
					{
						goalMet = true;
					}
				}
				break;

			case "Psycho":
				// Requires exactly three dead players, in addition to being alive with money.
				if(GM.GetDead(playerName) == false && GM.GetMoney(playerName) == true && GM.playersDead == 3) {
					goalMet = true;
				}
				break;

			case "Addict":
				if (GM.GetDead(playerName) == false && GM.GetBox(playerName) == true)
				{
					List<string> cashDrops = GM.GetPlayerDrop(playerName, false);

					if (cashDrops.Count > 0)
					{
						for (int i = 0; i < cashDrops.Count; i++)
						{
							if (cashDrops[i] == "office")
							{
								goalMet = true;
							}
						}
					}
				}

				break;
		}


		if (goalMet)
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
			}
		}

		if (grandSlam)
        {
			switch (playerName)
			{
				case "p1":
					p1_bonus = true;
					break;
				case "p2":
					p2_bonus = true;
					break;
				case "p3":
					p3_bonus = true;
					break;
				case "p4":
					p4_bonus = true;
					break;
			}
		}

	}

}
