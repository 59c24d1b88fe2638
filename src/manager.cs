/*
 * Keeps per-player and per-round game state on one object that survives scene loads, so
 * role-select, gameplay and score scenes can pass data to one another. Each kind of state is held
 * as four parallel fields or lists, one per player. These are reached through Set and Get methods
 * that branch on a player key string. Some methods accept both "player_N" and "pN", others only
 * one form, and an unrecognised key is ignored or yields false, null, zero or a blank char.
 * DeleteAll wipes round-level state and EraseScores wipes match-level state; pressing Escape runs
 * both after loading the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

public class manager : MonoBehaviour {

    /// <summary>
    /// Match totals. They are zeroed in Start and EraseScores but not by DeleteAll, so they carry
    /// from round to round; GetPlayerScore reads them only through the "p1".."p4" keys.
    /// </summary>
    public int p1_score;
    public int p2_score;
    public int p3_score;
    public int p4_score;

    /// <summary>
    /// Display names, written together by SetTheNames and cleared by EraseScores. GetTheNames reads
    /// them only with "pN" keys.
    /// </summary>
    string player1Name;
    string player2Name;
    string player3Name;
    string player4Name;

    /// <summary>
    /// Real roles, written by SetPlayerRole with the keys "p1_role".."p4_role". DeleteAll leaves
    /// them alone, so a role stays until a role-select scene deals a new one.
    /// </summary>
    string p1_role;
    string p2_role;
    string p3_role;
    string p4_role;

    /// <summary>
    /// Three decoy roles per player, all written in one SetPlayerFakeRole call and read back one at
    /// a time by GetPlayerFakeRole.
    /// </summary>
    string p1_fake1;
    string p1_fake2;
    string p1_fake3;

    string p2_fake1;
    string p2_fake2;
    string p2_fake3;

    string p3_fake1;
    string p3_fake2;
    string p3_fake3;

    string p4_fake1;
    string p4_fake2;
    string p4_fake3;

    /// <summary>
    /// Face button letter last stored by SetPlayerButton: 'a', 'b', 'x', 'y', or ' ' when nothing
    /// was held. DeleteAll resets each one to ' '.
    /// </summary>
    char p1_button;
    char p2_button;
    char p3_button;
    char p4_button;

    /// <summary>
    /// Raised by role-select scenes such as the warehouse one at the start of each round, and reset
    /// only by EraseScores.
    /// </summary>
    public int roundCounter;
    public int numberOfPlayersInGame;
    /// <summary>
    /// Level keys that LoadRandomLevel_ draws from: "heist", "high_noon", "arena", "agency",
    /// "summercamp" and "warehouse" are the names it recognises. EraseScores empties the list.
    /// </summary>
    public List<string> levels;

    /// <summary>
    /// SetPlayerVictims compares this with "agency". The warehouse role-select scene sets it to
    /// "warehouse".
    /// </summary>
    public string currentMode;
    /// <summary>
    /// When true, SetPlayerVictims sets the shooter's ammo to zero as soon as a kill is recorded.
    /// </summary>
    public bool oneKillOnly;


    //AGENCY ONLY: setup cards to determine character assignments for that round
    public int agencyAgent;
    /// <summary>
    /// Like agencyAgent, these hold a player number from 1 to 4, which the AgencyGet methods turn
    /// into a "player_N" key. DeleteAll sets all four to 0, for which those methods return null.
    /// </summary>
    public int agencyHitman;
    public int agencyTarget;
    public int agencyDecoy;

    //AGENCY ONLY: Has the hitman died before they can perform their assassination?
    public bool hitmanDiedBeforeKill;
    //AGENCY ONLY: Was the target successfully assassinated before the round ended?
    public bool targetDead;
    //AGENCY ONLY: Which table is used in the auction room level?
    public string agencyTable;
    /// <summary>
    /// DeleteAll resets placedCorrectTable to false and agencyTable to null, but leaves
    /// correctTable as it is.
    /// </summary>
    public string correctTable;
    public bool placedCorrectTable;

    //KILLER ONLY: to use in SCORE page.
    public bool killerSwinging;
    /// <summary>
    /// DeleteAll resets killerDead and killerName, but not killerSwinging.
    /// </summary>
    public bool killerDead;
    public string killerName;



    public bool equalizerGood;   //Triggers when the Killer in equalizer mode is killed by a single person, with no one shooting back

    public bool readyp1;
    public bool readyp2;
    public bool readyp3;
    public bool readyp4;

    /// <summary>
    /// Location strings stored by SetPlayerLocation. DeleteAll sets them back to null, and
    /// GetLocation then returns that null.
    /// </summary>
    string p1_location;
    string p2_location;
    string p3_location;
    string p4_location;

    /// <summary>
    /// Set true by SetMoney and false by LoseMoney or DeleteAll.
    /// </summary>
    bool p1_money;
    bool p2_money;
    bool p3_money;
    bool p4_money;

    /// <summary>
    /// Set true by SetBox and false by LoseBox or DeleteAll.
    /// </summary>
    bool p1_box;
    bool p2_box;
    bool p3_box;
    bool p4_box;

    /// <summary>
    /// SetDead writes these with "player_N" keys, while GetDead reads them only with "pN" keys.
    /// </summary>
    bool p1_dead;
    bool p2_dead;
    bool p3_dead;
    bool p4_dead;

    /// <summary>
    /// Set by SetPlayerVictims once a player has a recorded victim, and cleared by DeleteAll.
    /// </summary>
    bool p1_hasKilled;
    bool p2_hasKilled;
    bool p3_hasKilled;
    bool p4_hasKilled;

    /// <summary>
    /// Set by SetFire and cleared by DeleteAll. GetFirstFire is tracked separately through
    /// firstToShoot.
    /// </summary>
    bool p1_fire;
    bool p2_fire;
    bool p3_fire;
    bool p4_fire;

    /// <summary>
    /// Raised once per SetPlayerVictims call, so it counts recorded kills rather than SetDead
    /// calls. Both DeleteAll and EraseScores reset it to 0.
    /// </summary>
    public int playersDead;                 //Counter for who is dead
    public string finalKiller;              //Used to easily see who killed everyone

    /// <summary>
    /// GetPlayerDrop hands these lists out by reference, so callers read and add to them directly.
    /// DeleteAll clears all eight in place.
    /// </summary>
    public List<string> p1BoxDrop;
    public List<string> p1CashDrop;

    public List<string> p2BoxDrop;
    public List<string> p2CashDrop;

    public List<string> p3BoxDrop;
    public List<string> p3CashDrop;

    public List<string> p4BoxDrop;
    public List<string> p4CashDrop;

    /// <summary>
    /// DeleteAll does not reset these. Calling SetStolen with false is the only way to clear them.
    /// </summary>
    bool p1_stolen;
    bool p2_stolen;
    bool p3_stolen;
    bool p4_stolen;

    /// <summary>
    /// DeleteAll does not clear these, so an owner set in one round is still there in the next
    /// until SetItemOwner replaces it.
    /// </summary>
    public string p1_item_owner;
    public string p2_item_owner;
    public string p3_item_owner;
    public string p4_item_owner;

    /// <summary>
    /// The literal "none" means no one has fired yet. SetFirstFire replaces it only while it still
    /// holds that value, and DeleteAll puts it back.
    /// </summary>
    string firstToShoot = "none";

    /// <summary>
    /// Looked up by the object name "AudioManager" in Start and used by the Escape handler in
    /// Update.
    /// </summary>
    SoundManager SM;

    /// <summary>
    /// Each list gains one entry per SetPlayerVictims call for that shooter, so the same victim
    /// appears twice if recorded twice.
    /// </summary>
    public List<string> p1_victims;
    public List<string> p2_victims;
    public List<string> p3_victims;
    public List<string> p4_victims;

    // Use this for initialization
    void Start () {

        p1_score = 0;
        p2_score = 0;
        p3_score = 0;
        p4_score = 0;

        // Keeps this object alive across scene changes. That is what lets each later scene find it
        // by name and read the state the previous scene wrote.
        DontDestroyOnLoad(this.gameObject);

        // GameObject.Find returns null when no object has this name, so Start throws here if the
        // audio object is missing when it runs.
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
    }
	
	// Update is called once per frame
	void Update () {

        // EMERGENCY MENU BUTTON: It loads the main menu, deletes all of this manager's info, and also erases all of the scores.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // LoadScene finishes in a later frame, so DeleteAll and EraseScores below still run
            // before the main menu scene starts.
            SM.ChangeSongs("main_theme");
            SceneManager.LoadScene("main_menu");
            DeleteAll();
            EraseScores();
        }
    }

    public void SetTheNames(string p1Name, string p2Name, string p3Name, string p4Name) {

        // Overwrites all four names at once. Passing null for a player clears that name.
        player1Name = p1Name;
        player2Name = p2Name;
        player3Name = p3Name;
        player4Name = p4Name;

    }

    /// <summary>
    /// The keys here are "p1_role".."p4_role", not player names, and any other key changes nothing.
    /// GetPlayerRole reads the same fields with "pN" or "player_N".
    /// </summary>
    public void SetPlayerRole(string playerRoleNumber, string roleName) {

        if (playerRoleNumber == "p1_role") {
            p1_role = roleName;
        } else if (playerRoleNumber == "p2_role") {
            p2_role = roleName;
        } else if (playerRoleNumber == "p3_role") {
            p3_role = roleName;
        } else if (playerRoleNumber == "p4_role") {
            p4_role = roleName;
        }

    }

    public void SetPlayerFakeRole(string playerRoleNumber, string role1, string role2, string role3) {
        // Gives each player three fake roles to see in their role reveal screens.

        if (playerRoleNumber == "p1_fake_role") {
            // The key must be "p1_fake_role".."p4_fake_role". Any other key is ignored and no
            // decoys change.
            p1_fake1 = role1;
            p1_fake2 = role2;
            p1_fake3 = role3;
        } else if (playerRoleNumber == "p2_fake_role") {
            p2_fake1 = role1;
            p2_fake2 = role2;
            p2_fake3 = role3;
        } else if (playerRoleNumber == "p3_fake_role") {
            p3_fake1 = role1;
            p3_fake2 = role2;
            p3_fake3 = role3;
        } else if (playerRoleNumber == "p4_fake_role") {
            p4_fake1 = role1;
            p4_fake2 = role2;
            p4_fake3 = role3;
        }
    }

    public bool SetPlayerButton(string aButton, string bButton, string xButton, string yButton, string playerPressingButton) {
        //Records which button the player pressed and returns whether one was pressed.

        char playerButton = ' ';

        // The axes are checked in the order a, b, x, y, and the first with a positive value wins.
        // Holding b and y together records 'b', and with nothing held the letter stays ' '.
        if (Input.GetAxis(aButton) > 0.0f) {
            playerButton = 'a';
        } else if (Input.GetAxis(bButton) > 0.0f) {
            playerButton = 'b';
        } else if (Input.GetAxis(xButton) > 0.0f) {
            playerButton = 'x';
        } else if (Input.GetAxis(yButton) > 0.0f) {
            playerButton = 'y';
        }

        // The letter is stored even when it is ' ', so a call in a frame with no press overwrites
        // an earlier press. An unknown player key stores nothing and returns false.
        if (playerPressingButton == "player_1") {
            p1_button = playerButton;
            return playerButton != ' ';
        } else if (playerPressingButton == "player_2") {
            p2_button = playerButton;
            return playerButton != ' ';
        } else if (playerPressingButton == "player_3") {
            p3_button = playerButton;
            return playerButton != ' ';
        } else if (playerPressingButton == "player_4") {
            p4_button = playerButton;
            return playerButton != ' ';
        }

        return false;
    }

    public void SetPlayerLocation(string playerName, string location) {

        // Only "player_N" keys are recognised here, while GetLocation accepts both forms.
        if (playerName == "player_1") {
            p1_location = location;
        } else if (playerName == "player_2") {
            p2_location = location;
        } else if (playerName == "player_3") {
            p3_location = location;
        } else if (playerName == "player_4") {
            p4_location = location;
        }

    }

    public void SetPlayerVictims(string playerName, string victimName_) {

        // && binds tighter than ||, so this is oneKillOnly || (agency mode && the shooter is the
        // Hitman). GetPlayerRole accepts the "player_N" key passed in. The gun is found by the
        // hierarchy path player_N/gun/gun_tip, and Find returns null if that path is absent.
        if (oneKillOnly || currentMode == "agency" && GetPlayerRole(playerName) == "Hitman") {
            switch (playerName) {
                case "player_1":
                    GameObject.Find("player_1/gun/gun_tip").GetComponent<shoot>().ammo = 0;
                    break;
                case "player_2":
                    GameObject.Find("player_2/gun/gun_tip").GetComponent<shoot>().ammo = 0;
                    break;
                case "player_3":
                    GameObject.Find("player_3/gun/gun_tip").GetComponent<shoot>().ammo = 0;
                    break;
                case "player_4":
                    GameObject.Find("player_4/gun/gun_tip").GetComponent<shoot>().ammo = 0;
                    break;
            }
        }

        // This is counted before the shooter key is checked, so even an unrecognised key adds one
        // to playersDead.
        playersDead++;

        // The victim is appended, never deduplicated, and the shooter's hasKilled flag is set for
        // GetHasKilled.
        if (playerName == "player_1") {
            p1_victims.Add(victimName_);
            p1_hasKilled = true;
        } else if (playerName == "player_2") {
            p2_victims.Add(victimName_);
            p2_hasKilled = true;
        } else if (playerName == "player_3") {
            p3_victims.Add(victimName_);
            p3_hasKilled = true;
        } else if (playerName == "player_4") {
            p4_victims.Add(victimName_);
            p4_hasKilled = true;
        }
    }

    public void SetFirstFire(string playerName) {

        // A second shooter in the same round is ignored. Only DeleteAll, which writes "none" back,
        // lets a new first shooter be recorded.
        if (firstToShoot == "none") {
            firstToShoot = playerName;
        }
    }

    public void SetMoney(string playerName) {

        // Only "player_N" keys set the flag here, but GetMoney reads it with either key form.
        if (playerName == "player_1") {
            p1_money = true;
        } else if (playerName == "player_2") {
            p2_money = true;
        } else if (playerName == "player_3") {
            p3_money = true;
        } else if (playerName == "player_4") {
            p4_money = true;
        }

    }

    public void SetBox(string playerName) {

        // Only "player_N" keys set the flag here, but GetBox reads it with either key form.
        if (playerName == "player_1") {
            p1_box = true;
        } else if (playerName == "player_2") {
            p2_box = true;
        } else if (playerName == "player_3") {
            p3_box = true;
        } else if (playerName == "player_4") {
            p4_box = true;
        }

    }

    public void SetItemOwner(string playerName, string ownerName) {

        // Only "player_N" keys are recognised here, while GetItemOwner accepts both forms.
        if (playerName == "player_1") {
            p1_item_owner = ownerName;
        }
        else if (playerName == "player_2") {
            p2_item_owner = ownerName;
        }
        else if (playerName == "player_3") {
            p3_item_owner = ownerName;
        }
        else if (playerName == "player_4") {
            p4_item_owner = ownerName;
        }

    }

    public void LoseMoney(string playerName) {

        // Counterpart of SetMoney. It is harmless when the player already has no money.
        if (playerName == "player_1") {
            p1_money = false;
        } else if (playerName == "player_2") {
            p2_money = false;
        } else if (playerName == "player_3") {
            p3_money = false;
        } else if (playerName == "player_4") {
            p4_money = false;
        }
    }

    public void LoseBox(string playerName) {

        // Counterpart of SetBox. It clears only the flag and leaves the drop lists unchanged.
        if (playerName == "player_1") {
            p1_box = false;
        } else if (playerName == "player_2") {
            p2_box = false;
        } else if (playerName == "player_3") {
            p3_box = false;
        } else if (playerName == "player_4") {
            p4_box = false;
        }
    }

    public void SetDead(string playerName) {

        // Only "player_N" keys are recognised. Reading the flag back needs GetDead with "pN".
        if (playerName == "player_1") {
            p1_dead = true;
        } else if (playerName == "player_2") {
            p2_dead = true;
        } else if (playerName == "player_3") {
            p3_dead = true;
        } else if (playerName == "player_4") {
            p4_dead = true;
        }
    }

    public void SetFire(string playerName) {

        // Only "player_N" keys are recognised, while GetHasFired accepts both forms.
        if (playerName == "player_1") {
            p1_fire = true;
        } else if (playerName == "player_2") {
            p2_fire = true;
        } else if (playerName == "player_3") {
            p3_fire = true;
        } else if (playerName == "player_4") {
            p4_fire = true;
        }
    }

    public void SetStolen(string playerName, bool hasStolen) {

        // Unlike most setters, this accepts both "player_N" and "pN".
        switch (playerName) {
            case "player_1":
                p1_stolen = hasStolen;
                break;
            case "player_2":
                p2_stolen = hasStolen;
                break;
            case "player_3":
                p3_stolen = hasStolen;
                break;
            case "player_4":
                p4_stolen = hasStolen;
                break;
            case "p1":
                p1_stolen = hasStolen;
                break;
            case "p2":
                p2_stolen = hasStolen;
                break;
            case "p3":
                p3_stolen = hasStolen;
                break;
            case "p4":
                p4_stolen = hasStolen;
                break;
        }
    }

    public bool GetMoney(string playerName) {

        // An unknown key reads as false, the same answer as a player holding no money.
        switch (playerName) {
            case "p1":
                return p1_money;
            case "p2":
                return p2_money;
            case "p3":
                return p3_money;
            case "p4":
                return p4_money;
            case "player_1":
                return p1_money;
            case "player_2":
                return p2_money;
            case "player_3":
                return p3_money;
            case "player_4":
                return p4_money;
            default:
                return false;
        }
    }

    public bool GetBox(string playerName) {

        // An unknown key reads as false, the same answer as a player holding no box.
        switch (playerName) {
            case "p1":
                return p1_box;
            case "p2":
                return p2_box;
            case "p3":
                return p3_box;
            case "p4":
                return p4_box;
            case "player_1":
                return p1_box;
            case "player_2":
                return p2_box;
            case "player_3":
                return p3_box;
            case "player_4":
                return p4_box;
            default:
                return false;
        }
    }

    public string AgencyGetAgent() {
        // Turns the card number into a player key, so 2 gives "player_2". A value of 0, which
        // DeleteAll sets, or any number outside 1 to 4 returns null.
        switch (agencyAgent) {
            case 1:
                return "player_1";
            case 2:
                return "player_2";
            case 3:
                return "player_3";
            case 4:
                return "player_4";
            default:
                return null;
        }
    }

    public string AgencyGetHitman() {
        // Same mapping as AgencyGetAgent, applied to agencyHitman.
        switch (agencyHitman) {
            case 1:
                return "player_1";
            case 2:
                return "player_2";
            case 3:
                return "player_3";
            case 4:
                return "player_4";
            default:
                return null;
        }
    }

    public string AgencyGetTarget() {
        // Same mapping as AgencyGetAgent, applied to agencyTarget.
        switch (agencyTarget) {
            case 1:
                return "player_1";
            case 2:
                return "player_2";
            case 3:
                return "player_3";
            case 4:
                return "player_4";
            default:
                return null;
        }
    }

    public string AgencyGetDecoy() {
        // Same mapping as AgencyGetAgent, applied to agencyDecoy.
        switch (agencyDecoy) {
            case 1:
                return "player_1";
            case 2:
                return "player_2";
            case 3:
                return "player_3";
            case 4:
                return "player_4";
            default:
                return null;
        }
    }

    public bool GetDead(string playerName) {

        // Only "pN" keys match here, so "player_1" falls to the default and reads as false even
        // after SetDead("player_1").
        switch (playerName) {
            case "p1":
                return p1_dead;
            case "p2":
                return p2_dead;
            case "p3":
                return p3_dead;
            case "p4":
                return p4_dead;
            default:
                return false;
        }
    }

    public string GetLocation(string playerName) {

        // Returns null both for an unknown key and for a player whose location was never set or
        // was cleared by DeleteAll.
        switch (playerName) {
            case "p1":
                return p1_location;
            case "player_1":
                return p1_location;
            case "p2":
                return p2_location;
            case "player_2":
                return p2_location;
            case "p3":
                return p3_location;
            case "player_3":
                return p3_location;
            case "p4":
                return p4_location;
            case "player_4":
                return p4_location;
            default:
                return null;
        }
    }

    public List<string> GetVictims(string playerName) {

        // Returns the stored list itself, not a copy. Adding to the result changes this manager's
        // state.
        switch (playerName) {
            case "p1":
                return p1_victims;
            case "p2":
                return p2_victims;
            case "p3":
                return p3_victims;
            case "p4":
                return p4_victims;
            case "player_1":
                return p1_victims;
            case "player_2":
                return p2_victims;
            case "player_3":
                return p3_victims;
            case "player_4":
                return p4_victims;
            default:
                return null;
        }
    }

    public bool GetHasKilled(string playerName) {

        // Accepts both key forms. An unknown key reads as false.
        switch (playerName) {
            case "player_1":
                return p1_hasKilled;
            case "p1":
                return p1_hasKilled;
            case "player_2":
                return p2_hasKilled;
            case "p2":
                return p2_hasKilled;
            case "player_3":
                return p3_hasKilled;
            case "p3":
                return p3_hasKilled;
            case "player_4":
                return p4_hasKilled;
            case "p4":
                return p4_hasKilled;
            default:
                return false;
        }
    }

    public string GetFirstFire() {
        // Returns "none" rather than null when no one has fired since the last DeleteAll.
        return firstToShoot;
    }

    public bool GetHasFired(string playerName) {

        // Accepts both key forms. An unknown key reads as false.
        switch (playerName) {
            case "player_1":
                return p1_fire;
            case "player_2":
                return p2_fire;
            case "player_3":
                return p3_fire;
            case "player_4":
                return p4_fire;
            case "p1":
                return p1_fire;
            case "p2":
                return p2_fire;
            case "p3":
                return p3_fire;
            case "p4":
                return p4_fire;
            default:
                return false;
        }
    }

    public string GetTheNames(string playerName) {

        // Only "pN" keys match. "player_1" returns null.
        switch (playerName) {
            case "p1":
                return player1Name;
            case "p2":
                return player2Name;
            case "p3":
                return player3Name;
            case "p4":
                return player4Name;
            default:
                return null;
        }
    }

    public char GetPlayerButton(string playerName) {

        // Only "pN" keys match. The default ' ' is the same value that means no button was
        // pressed.
        switch (playerName) {
            case "p1":
                return p1_button;
            case "p2":
                return p2_button;
            case "p3":
                return p3_button;
            case "p4":
                return p4_button;
            default:
                return ' ';
        }

    }

    public string GetPlayerRole(string playerName) {

        // Accepts both key forms. It returns null for an unknown key or for a player whose role
        // was never set.
        switch (playerName) {
            case "p1":
                return p1_role;
            case "player_1":
                return p1_role;
            case "p2":
                return p2_role;
            case "player_2":
                return p2_role;
            case "p3":
                return p3_role;
            case "player_3":
                return p3_role;
            case "p4":
                return p4_role;
            case "player_4":
                return p4_role;
            default:
                return null;
        }
    }

    public List<string> GetPlayerDrop(string playerName, bool wantBoxList) {

        // wantBoxList chooses the box list, and false chooses the cash list. The list is returned
        // by reference, and an unknown key gives null.
        switch (playerName) {
            case "player_1":
                if (wantBoxList) {
                    return p1BoxDrop;
                }
                    
                else {
                    return p1CashDrop;
                }
                
            case "p1":
                if (wantBoxList) {
                    return p1BoxDrop;
                }
                
                else
                {
                    return p1CashDrop;
                }

            case "player_2":
                if (wantBoxList)
                {
                    return p2BoxDrop;
                }

                else
                {
                    return p2CashDrop;
                }
            case "p2":
                if (wantBoxList) {
                    return p2BoxDrop;
                }

                else {
                    return p2CashDrop;
                }

            case "player_3":
                if (wantBoxList)
                {
                    return p3BoxDrop;
                }

                else
                {
                    return p3CashDrop;
                }
            case "p3":
                if (wantBoxList) {
                    return p3BoxDrop;
                }

                else {
                    return p3CashDrop;
                }

            case "player_4":
                if (wantBoxList)
                {
                    return p4BoxDrop;
                }

                else
                {
                    return p4CashDrop;
                }
            case "p4":
                if (wantBoxList) {
                    return p4BoxDrop;
                }
                else {
                    return p4CashDrop;
                }

            default:
                return null;
        }
    }

    public string GetItemOwner(string playerName) {

        // Accepts both key forms. An unknown key or an unset owner gives null.
        switch (playerName) {
            case "player_1":
                return p1_item_owner;
            case "player_2":
                return p2_item_owner;
            case "player_3":
                return p3_item_owner;
            case "player_4":
                return p4_item_owner;
            case "p1":
                return p1_item_owner;
            case "p2":
                return p2_item_owner;
            case "p3":
                return p3_item_owner;
            case "p4":
                return p4_item_owner;
            default:
                return null;
        }
    }

    public bool GetPlayerStolen(string playerName) {

        // Accepts both key forms. An unknown key reads as false.
        switch (playerName) {
            case "player_1":
                return p1_stolen;
            case "player_2":
                return p2_stolen;
            case "player_3":
                return p3_stolen;
            case "player_4":
                return p4_stolen;
            case "p1":
                return p1_stolen;
            case "p2":
                return p2_stolen;
            case "p3":
                return p3_stolen;
            case "p4":
                return p4_stolen;
            default:
                return false;
        }
    }

    public int GetPlayerScore(string playerName) {

        // Only "pN" keys match. Any other key gives 0, which looks the same as a real score of
        // zero.
        switch (playerName) {
            case "p1":
                return p1_score;
            case "p2":
                return p2_score;
            case "p3":
                return p3_score;
            case "p4":
                return p4_score;
            default:
                return 0;
        }
    }

    public string GetPlayerFakeRole(string playerName, int fakeNum) {

        switch (playerName) {
            case "p1":
                // fakeNum 1 to 3 picks the stored decoy, and 4 returns the third one again. Any
                // other number leaves the inner switch and reaches the null at the end, as an
                // unknown player key does.
                switch (fakeNum) {
                    case 1:
                        return p1_fake1;
                    case 2:
                        return p1_fake2;
                    case 3:
                        return p1_fake3;
                    case 4:
                        return p1_fake3;
                }
                break;
            case "p2":
                switch (fakeNum) {
                    case 1:
                        return p2_fake1;
                    case 2:
                        return p2_fake2;
                    case 3:
                        return p2_fake3;
                    case 4:
                        return p2_fake3;
                }
                break;
            case "p3":
                switch (fakeNum) {
                    case 1:
                        return p3_fake1;
                    case 2:
                        return p3_fake2;
                    case 3:
                        return p3_fake3;
                    case 4:
                        return p3_fake3;
                }
                break;
            case "p4":
                switch (fakeNum) {
                    case 1:
                        return p4_fake1;
                    case 2:
                        return p4_fake2;
                    case 3:
                        return p4_fake3;
                    case 4:
                        return p4_fake3;
                }
                break;
        }

        return null;
    }

    public void LoadRandomLevel() {

        // Random.Range with ints excludes the upper bound, so this draws 1 to 6 evenly, each
        // matching one role-select scene. It ignores the levels list.
        switch (Random.Range(1, 7)) {
            case 1:
                SceneManager.LoadScene("role_select");
                break;
            case 2:
                SceneManager.LoadScene("role_select_high_noon");
                break;
            case 3:
                SceneManager.LoadScene("role_select_arena");
                break;
            case 4:
                SceneManager.LoadScene("role_select_agency");
                break;
            case 5:
                SceneManager.LoadScene("role_select_summercamp");
                break;
            case 6:
                SceneManager.LoadScene("role_select_warehouse");
                break;
        }
    }

    public void LoadRandomLevel_() {

        // The upper bound is excluded, so every index in levels is reachable. On an empty list
        // Range(0, 0) returns 0 and levels[0] throws. Duplicates weight the draw, so ["arena",
        // "arena", "heist"] gives arena two chances in three. A name with no matching case loads
        // nothing.
        int levelIndex = Random.Range(0, levels.Count);
        string levelName = levels[levelIndex];

        switch (levelName) {
            case "heist":
                SceneManager.LoadScene("role_select");
                break;
            case "high_noon":
                SceneManager.LoadScene("role_select_high_noon");
                break;
            case "arena":
                SceneManager.LoadScene("role_select_arena");
                break;
            case "agency":
                SceneManager.LoadScene("role_select_agency");
                break;
            case "summercamp":
                SceneManager.LoadScene("role_select_summercamp");
                break;
            case "warehouse":
                SceneManager.LoadScene("role_select_warehouse");
                break;
        }
    }

    /// <summary>
    /// Per-round reset. It leaves names, scores, roles, decoys, stolen flags, item owners, levels,
    /// currentMode, oneKillOnly, correctTable and the round counter untouched.
    /// </summary>
    public void DeleteAll() {
        //Deletes all data that was saved throughout the previous levels.

        firstToShoot = "none";
        equalizerGood = false;

        p1_dead = false;
        p2_dead = false;
        p3_dead = false;
        p4_dead = false;

        p1_button = ' ';
        p2_button = ' ';
        p3_button = ' ';
        p4_button = ' ';

        // Clear empties the existing lists in place, so any reference handed out earlier by
        // GetVictims or GetPlayerDrop now sees an empty list. The lists must exist here or Clear
        // throws.
        p1_victims.Clear();
        p2_victims.Clear();
        p3_victims.Clear();
        p4_victims.Clear();

        p1_hasKilled = false;
        p2_hasKilled = false;
        p3_hasKilled = false;
        p4_hasKilled = false;

        p1_money = false;
        p2_money = false;
        p3_money = false;
        p4_money = false;

        p1_box = false;
        p2_box = false;
        p3_box = false;
        p4_box = false;

        p1_location = null;
        p2_location = null;
        p3_location = null;
        p4_location = null;

        playersDead = 0;                 //Counter for who is dead
        finalKiller = null;
        killerDead = false;
        killerName = null;

        // With the cards at 0, every AgencyGet method returns null until new cards are set.
        agencyAgent = 0;
        agencyDecoy = 0;
        agencyHitman = 0;
        agencyTable = null;
        placedCorrectTable = false;
        agencyTarget = 0;

        hitmanDiedBeforeKill = false;
        targetDead = false;

        // Clears the contents rather than replacing the lists, so references held by callers stay
        // valid.
        p1BoxDrop.Clear();
        p1CashDrop.Clear();
        p2BoxDrop.Clear();
        p2CashDrop.Clear();
        p3BoxDrop.Clear();
        p3CashDrop.Clear();
        p4BoxDrop.Clear();
        p4CashDrop.Clear();

        p1_fire = false;
        p2_fire = false;
        p3_fire = false;
        p4_fire = false;

    }

    /// <summary>
    /// Match-level reset. It does not touch roles or per-round flags, so the Escape handler pairs
    /// it with DeleteAll for a full wipe.
    /// </summary>
    public void EraseScores() {

        player1Name = null;
        player2Name = null;
        player3Name = null;
        player4Name = null;

        p1_score = 0;
        p2_score = 0;
        p3_score = 0;
        p4_score = 0;

        roundCounter = 0;

        playersDead = 0;

        // After this, LoadRandomLevel_ throws until the list is filled again.
        levels.Clear();

    }
}
