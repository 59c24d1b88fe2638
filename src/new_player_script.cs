/*
 * Drives one player. Each physics step it reads that player's movement and aim axes, and it
 * handles death, reloading, carrying money or boxes and placing drinks, reporting each change to
 * the game manager (GM) where match rules read it. Collisions handle bullets, knives, tables and
 * pick-ups, while triggers handle zone names and dropped items, both switching on GM.currentMode.
 * A carried item is a separate object that Update moves onto the player. The input axis names are
 * serialized per player, so one script serves every seat.
 */
using System.Collections.Generic;
using UnityEngine;


public class new_player_script : MonoBehaviour
{

	private string playerName;
    [SerializeField]
    private Sprite player_dead;
    private Rigidbody2D myRigidBody;

    public float movementSpeed;
    public bool isDead;

	[SerializeField] // Inputs 
    private string hor;
    [SerializeField]
    private string vert;
    [SerializeField]
    private string rotx;
    [SerializeField]
    private string roty;
    [SerializeField]
    private string playerBforDrinks;
	[SerializeField]
	private string playerXforDrop;

	public bool hasMoney;
	public bool hasBox;
	public bool canGrabBox;
	public bool canGrabMoney;
	public bool canPickup; // pickup money or box during robbery out of the bank
	public bool hasStolenItem;

	private List<string> droppedBoxLocations;
	private List<string> droppedMoneyLocations;

	private int dropCoolDown;


	public string location;

    private bool canReload;
    private bool canDrink;
    private bool touchingTable;
	private string table_touch;
    private int reloadCooldown;
	private int pickupDelay;
    public GameObject playerGun;
	public GameObject carriedItem;
    private manager GM;
    [SerializeField]
    private GameObject drink;

	private game_agency_new AM;
    // Start is called before the first frame update
    void Start()
    {
        canReload = true;
        canDrink = true;
		canGrabBox = true;
		canPickup = true;
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        myRigidBody = GetComponent<Rigidbody2D>();
		if (GM.currentMode == "agency") {
			AM = GameObject.Find ("AGENCY_MANAGER").GetComponent<game_agency_new> ();
		}
    }

    // Update is called once per frame
    void Update()
    {
		// Moving the item to the player's position every frame is what makes it appear carried.
		// Once carriedItem is cleared, the item stays where it was left.
		if (carriedItem != null) {
			carriedItem.GetComponent<Transform> ().position = this.gameObject.transform.position;
		}

		// A warehouse drop sets pickupDelay to 45, so canPickup stays false for 45 Update calls.
		// The warehouse trigger pick-ups require canPickup, so they are refused during that time.
		if (pickupDelay > 0) {
			pickupDelay--;
			if (pickupDelay <= 0) {
				canPickup = true;
			}
		}

		// Only arena mode counts reloadCooldown down, so in other modes canReload is not restored
		// here after a reload.
		if (GM.currentMode == "arena") {
			reloadCooldown--;
			if (reloadCooldown <= 0) {
				canReload = true;
			}
		}


		if (GM.currentMode == "agency") {
			// A drink needs carried money, contact with a table and the drink axis pressed;
			// PlaceTheDrink then spends the money.
			if (touchingTable == true && hasMoney == true && Input.GetAxis (playerBforDrinks) > 0.0f) {
				PlaceTheDrink (table_touch);
			}
		}
		if (GM.currentMode == "warehouse") {
			if (Input.GetAxis (playerXforDrop) > 0.0f) {
				// A box is dropped in preference to money. Either way, GM's owner and stolen
				// records for this player are cleared. If GM holds a location for the player, the
				// drop is logged there through WarehousePlaceItem.
				if (hasMoney == true || hasBox == true) {
					if (hasBox == true) {
						GM.LoseBox (this.gameObject.name);
						GM.SetItemOwner (this.gameObject.name, null);
						hasBox = false;
						hasStolenItem = false;
						GM.SetStolen (this.gameObject.name, false);
						canPickup = false;
						carriedItem = null;
						if (GM.GetLocation (this.gameObject.name) != null) {
							WarehousePlaceItem (this.gameObject.name, true, GM.GetLocation (this.gameObject.name));
						}
					} else 
					if (hasMoney == true) {
						GM.LoseMoney (this.gameObject.name);
						GM.SetItemOwner (this.gameObject.name, null);
						hasMoney = false;
						hasStolenItem = false;
						GM.SetStolen (this.gameObject.name, false);
						canPickup = false;
						carriedItem = null;
						if (GM.GetLocation (this.gameObject.name) != null) {
							WarehousePlaceItem (this.gameObject.name, false, GM.GetLocation (this.gameObject.name));
						}
					}
					pickupDelay = 45;
				}
			}
		}
    }

    void FixedUpdate()
    {

        // A dead player switches to the dead sprite and has both velocity components set to zero
        // every step.
        if (isDead == true)
        { 
            this.gameObject.GetComponent<SpriteRenderer>().sprite = player_dead;
            movementSpeed = 0;
            Movement_Horizontal(0);
            Movement_Vertical(0);
        }

        if(isDead != true)
        {
            Turn();

            // Rounding snaps each axis to -1, 0 or 1, so speed is all or nothing: an axis value of
            // 0.3 gives 0, and 0.8 gives full movementSpeed.
            float horizontal = Mathf.Round(Input.GetAxis(hor));
            float vertical = Mathf.Round(Input.GetAxis(vert));
            
            Movement_Horizontal(horizontal);
            Movement_Vertical(vertical);
        }


		if (dropCoolDown > 0) {
			dropCoolDown--;
		}
    }

    private void PlaceTheDrink(string tableName)
    {
        // The table is found by the name stored at the last table contact. GM.placedCorrectTable
        // is set only when that name equals GM.correctTable.
        GameObject spawnSpot = GameObject.Find(tableName);
        hasMoney = false;
		GM.LoseMoney (this.gameObject.name);
		carriedItem = null;
        GameObject clone = Instantiate(drink, spawnSpot.GetComponent<Transform>().position, spawnSpot.GetComponent<Transform>().rotation);
        if (spawnSpot.name == GM.correctTable) {
            GM.placedCorrectTable = true;
        }
    }

 
    private void Movement_Horizontal(float horizontal)
    {
        // Each movement call rewrites one velocity component and keeps the other, so the
        // horizontal and vertical calls together set the whole velocity.
        myRigidBody.velocity = new Vector2(horizontal * movementSpeed, myRigidBody.velocity.y);
    }

    private void Movement_Vertical(float vertical)
    {
        myRigidBody.velocity = new Vector2(myRigidBody.velocity.x, vertical * movementSpeed);
    }

    private void Turn()
    {
        float horizontal = Input.GetAxis(rotx);
        float vertical = Input.GetAxis(roty);

        // With the aim stick at rest, the last rotation is kept. Atan2(x, y) measures the angle
        // from straight up toward the right, and 90 minus that angle gives a rotation measured
        // from +x. For example, stick right gives z = 90 and a rotation of 0, while stick up gives
        // z = 0 and a rotation of 90.
        if (horizontal != 0 || vertical != 0)
        {
            float z = Mathf.Atan2(horizontal, vertical) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(90 - z, Vector3.forward);
        }
    }
		
	/// <summary>
	/// Appends the drop location to the matching per-player list in GM. Names other than player_1
	/// to player_4 record nothing.
	/// </summary>
	private void WarehousePlaceItem(string playerName, bool isBox, string location) {
		if (isBox) {
			if (playerName == "player_1") {
				GM.p1BoxDrop.Add (location);
			} else if (playerName == "player_2") {
				GM.p2BoxDrop.Add (location);
			} else if (playerName == "player_3") {
				GM.p3BoxDrop.Add (location);
			} else if (playerName == "player_4") {
				GM.p4BoxDrop.Add (location);
			}
		} else if (!isBox) {
			if (playerName == "player_1") {
				GM.p1CashDrop.Add (location);
			} else if (playerName == "player_2") {
				GM.p2CashDrop.Add (location);
			} else if (playerName == "player_3") {
				GM.p3CashDrop.Add (location);
			} else if (playerName == "player_4") {
				GM.p4CashDrop.Add (location);
			}
		}
	}


    private void OnCollisionEnter2D(Collision2D col)
    {
		if (col.gameObject.tag.Equals ("Bullet")) {
			// The isDead check means a second bullet does not repeat the death bookkeeping. Both
			// kinds of held item are released and every grab flag is turned off.
			if (isDead != true) {	
				isDead = true;
				hasMoney = false;
				hasBox = false;
				GM.LoseMoney (this.gameObject.name);
				GM.LoseBox (this.gameObject.name);
				carriedItem = null;
				canPickup = false;
				canGrabBox = false;
				canGrabMoney = false;
				canDrink = false;
				GM.SetDead (this.gameObject.name);
				// The death is credited to the shooter string that shoot stored on the bullet.
				GM.SetPlayerVictims (col.gameObject.GetComponent<bullet> ().shooter, this.gameObject.name);
				// GM.playersDead is read after SetDead and SetPlayerVictims; when it equals 2,
				// this shooter is stored as finalKiller.
				if (GM.playersDead == 2) {
					GM.finalKiller = col.gameObject.GetComponent<bullet> ().shooter;
				}
				if (GM.currentMode == "summercamp" && GM.GetPlayerRole (this.gameObject.name) == "Killer") {
					GM.killerDead = true;
				} else if (GM.currentMode == "agency" && GM.GetPlayerRole (this.gameObject.name) == "Target") {
					GM.targetDead = true;
				}
			}
        }


        // Dealer-table money is granted at most once: canDrink is private, only Start sets it
        // true, and it is cleared here on pick-up.
        if (col.gameObject.tag.Equals("money_table") && hasMoney == false && hasBox == false&& canDrink == true && isDead != true) //pick up money from dealers
        {
            hasMoney = true;
            canDrink = false;
			carriedItem = GetComponent<money> ().cashSpawn ();
			// These are the same three modes in which money.Start stamps an owner.
			if (GM.currentMode == "heist" || GM.currentMode == "high_noon" || GM.currentMode == "warehouse") {
				carriedItem.GetComponent<money_prefab> ().SetOwnerCash (this.gameObject.name);
			}
			GM.SetMoney (this.gameObject.name);
        }

        if(col.gameObject.tag.Equals("reload_table") && canReload == true)
        {
            // A reload always restores 5 rounds whatever startingAmmo the mode set, and it
            // re-enables firing after the gun ran dry; the 300-step cooldown is counted down in
            // Update.
            playerGun.GetComponent<shoot>().ammo = 5;
            playerGun.GetComponent<shoot>().canFire = true;
            canReload = false;
            reloadCooldown = 300;
        }

		// keeping track of which dealer tables the players are touching
        if (col.gameObject.tag.Equals("table"))
        {
			touchingTable = true;
			table_touch = col.gameObject.name;
        }
		
		// Only the Agent role reports table contact to the agency manager and records the table
		// name in GM.agencyTable.
		if (col.gameObject.tag.Equals ("table") && (GM.GetPlayerRole (this.gameObject.name) == "Agent")) {
			AM.agentTouchingTable = true;
			GM.agencyTable = col.gameObject.name;
		}

		// This check reads the collider's tag and credits GM.killerName, not a shooter taken from
		// the colliding object.
		if (col.collider.tag.Equals ("knife")) {
			if (isDead != true) {
				isDead = true;
				GM.SetDead (this.gameObject.name);
				GM.SetPlayerVictims (GM.killerName, this.gameObject.name);
			}
		}

		if (GM.currentMode == "warehouse") {
			// Warehouse collision code for killing, picking up boxes 
			if (isDead != true && hasBox == false && hasMoney == false) {
				// A fresh box from a package spawner requires empty hands and canGrabBox.
				// canGrabBox is then cleared, so further spawner boxes are refused until it is set
				// again.
				if (col.collider.tag.Equals ("boxes") && canGrabBox == true && carriedItem == null) {
					hasBox = true; // tell GM that someone has the box
					GM.SetBox (this.gameObject.name);
					canGrabBox = false; // stop picking up more boxes when the player has one 
					carriedItem = GetComponent<package> ().BoxSpawn ();
					carriedItem.GetComponent<box_prefab> ().SetOwner (this.gameObject.name);
				}
			}
		}

    }


	void OnCollisionExit2D(Collision2D col)
    {
        // Leaving a table clears both the local flag and the agency manager's flag.
        if (col.gameObject.tag == "table")
        {
			touchingTable = false;
			AM.agentTouchingTable = false;
        }

    } 

	private void OnTriggerEnter2D(Collider2D col) {
		switch (GM.currentMode) {
		case "heist":
			// track the locations of players
			switch (col.gameObject.name){
			case "bank_exit":
				GM.SetPlayerLocation (this.gameObject.name, "exit");
				break;
			case "bank_cust":
				GM.SetPlayerLocation (this.gameObject.name, "cust");
				break;
			case "bank_office":
				GM.SetPlayerLocation (this.gameObject.name, "office");
				break;
			}

			// Dropped cash is picked up by taking the existing object as carriedItem rather than
			// spawning a new one, and only with empty hands.
			if (col.gameObject.tag.Equals ("money_drop")) {
				if (carriedItem == null) {
					carriedItem = col.gameObject;
					GM.SetMoney (this.gameObject.name);
					hasMoney = true;

				}
			}
			break;

		case "high_noon":
			switch (col.gameObject.name){
			case "town_saloon":
				GM.SetPlayerLocation (this.gameObject.name, "saloon");
				break;
			case "town_jailhouse":
				GM.SetPlayerLocation (this.gameObject.name, "jailhouse");
				break;
			case "town_hideout":
				GM.SetPlayerLocation (this.gameObject.name, "hideout");
				break;
			}	
			if (col.gameObject.tag.Equals ("money_drop")) {
				if (carriedItem == null) {
					carriedItem = col.gameObject;
					GM.SetMoney (this.gameObject.name);
					hasMoney = true;

				}
			}
			break;
		
		case "agency":
			switch (col.gameObject.name) {
			case "club_exit":
				GM.SetPlayerLocation (this.gameObject.name, "exit");
				break;
			case "club_dance":
				GM.SetPlayerLocation (this.gameObject.name, "dance");
				break;
			}

			if (col.gameObject.tag == "table") {
				touchingTable = true;
				table_touch = col.gameObject.name;
			}

			break;

		case "arena":
			// touching the barrier kills the players
			if (col.gameObject.name == "barrier" && isDead != true) {
				isDead = true;
				GM.SetDead (this.gameObject.name);
				GM.playersDead++;
			}
			break;

		case "warehouse":
			// locations
			if (col.gameObject.tag.Equals ("boxes") && canPickup == true && carriedItem == null) {
				string boxOwner = col.gameObject.GetComponent<box_prefab> ().GetOwner ();
				carriedItem = col.gameObject;
				GM.SetBox (this.gameObject.name);
				GM.SetItemOwner (this.gameObject.name, boxOwner);											
				hasBox = true;
				if (boxOwner != this.gameObject.name) {
					hasStolenItem = true;
					GM.SetStolen (this.gameObject.name, true);
				}
			} else {
				if (col.gameObject.tag.Equals ("money_drop") && canPickup == true && carriedItem == null) {
					string cashOwner = col.gameObject.GetComponent<money_prefab> ().GetOwnerCash ();
					carriedItem = col.gameObject;
					GM.SetMoney (this.gameObject.name);
					GM.SetItemOwner (this.gameObject.name, cashOwner);
					hasMoney = true;
					if (cashOwner != this.gameObject.name) {
						hasStolenItem = true;
						GM.SetStolen (this.gameObject.name, true);
					}
				} else {
					switch (col.gameObject.name) {
					case "yard_exit":
						GM.SetPlayerLocation (this.gameObject.name, "exit");
						break;

					case "yard_truck":
						GM.SetPlayerLocation (this.gameObject.name, "truck");
						break;

					case "yard_break":
						GM.SetPlayerLocation (this.gameObject.name, "break");
						break;

					case "yard_office":
						GM.SetPlayerLocation (this.gameObject.name, "office");
						break;
					}
				}
			}
			break;
		}
	}

	private void OnTriggerExit2D(Collider2D col) {
		// Leaving an item's trigger keeps the current zone, while leaving any other trigger clears
		// it. Table contact is cleared on every trigger exit.
		if ((col.gameObject.tag != "money_drop") && (col.gameObject.tag != "boxes")) {
			GM.SetPlayerLocation (this.gameObject.name, null);
		}
		
		touchingTable = false;
		table_touch = null;
	}
}
