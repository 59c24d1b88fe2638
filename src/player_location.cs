/*
 * Each physics step, sorts its own object's world position into a named zone for the current mode
 * and reports it to the game manager, or reports null when no zone matches. The mode is read once
 * in Start, so a later change to currentMode is not picked up. Agency mode reports nothing.
 */
using UnityEngine;

public class player_location : MonoBehaviour
{

	[SerializeField]
	private GameObject player;

	private double player_coord_y;
	private double player_coord_x;

	private manager GM;
	private string gameMode;

    // Start is called before the first frame update
    void Start()
    {
		GM = GameObject.Find ("GAME_MANAGER").GetComponent<manager>();
		gameMode = GM.currentMode;
		// The serialized player field is overwritten here, so the object tracked is the one this
		// script sits on.
		player = this.gameObject;
    }

    void FixedUpdate()
    {
		switch (gameMode) {
		case "heist":
			LocationHeist ();
			break;

		case "high_noon": 
			LocationHighNoon ();
			break;

		case "agency":
			LocationAgency ();
			break;
		}
    }

	private void LocationHeist() {

		player_coord_x = player.GetComponent<Transform>().position.x;
		player_coord_y = player.GetComponent<Transform>().position.y;

		// The tests run in order and the first match wins. At (-110, 0) the position is in exit.
		// At (-110, 70) the exit band (y between -46 and 62) fails, so office matches.
		if (player_coord_x < -105 && (player_coord_y < 62 && player_coord_y > -46)) {
			GM.SetPlayerLocation (player.name, "exit");
		} else if (player_coord_x < -67 && player_coord_y > 68) {
			GM.SetPlayerLocation (player.name, "office");
		} else if (player_coord_x < 115 && player_coord_y < -40) {
			GM.SetPlayerLocation (player.name, "customer_service");
		} else {
			GM.SetPlayerLocation (player.name, null);
		}
	}

	private void LocationHighNoon () {
		player_coord_x = player.GetComponent<Transform>().position.x;
		player_coord_y = player.GetComponent<Transform>().position.y;

		if (player_coord_x < -77 && player_coord_y > 65) {
			GM.SetPlayerLocation (player.name, "jailhouse");
		} else if (player_coord_x > 78 && player_coord_y > 65) {
			GM.SetPlayerLocation (player.name, "saloon");
		} else if (player_coord_x > 78 && player_coord_y < -60) {
			GM.SetPlayerLocation (player.name, "hideout");
		} else {
			GM.SetPlayerLocation (player.name, null);
		}
	}

	private void LocationAgency() {

	}

}
