/*
 * Counts down a frame-based timer, shows it in a text label and loads the "post_game_warehouse"
 * scene when it reaches 1. Each of four player slots latches ready on its start axis. Slots 3 and
 * 4 count as ready on their own when the game manager reports too few players. Once every slot is
 * ready, the timer is cut to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class advance_warehouse : MonoBehaviour {

	private manager GM;

	public int players_dead;

	public int timer = 1800;

	public int timer_test;

	[SerializeField]
	private Text theTimer;

	private bool warehouseReady1 = false;
	private bool warehouseReady2 = false;
	private bool warehouseReady3 = false;
	private bool warehouseReady4 = false;


	// Use this for initialization
	void Start () {
		GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>(); 
    }
	
	// Update is called once per frame
	void Update () {

		if (Input.GetAxis("p1_start") > 0f)
        {
			warehouseReady1 = true;
        }
		if (Input.GetAxis("p2_start") > 0f)
		{
			warehouseReady2 = true;
		}
		if (Input.GetAxis("p3_start") > 0f || GM.numberOfPlayersInGame == 2)
		{
			warehouseReady3 = true;
		}
		if (Input.GetAxis("p4_start") > 0f || GM.numberOfPlayersInGame <= 3)
		{
			warehouseReady4 = true;
		}

		if (warehouseReady1 && warehouseReady2 && warehouseReady3 && warehouseReady4)
        {
			timer = 2;
		}

		// Example: 1800 shows 31 and 59 shows 1. After all slots are ready, the timer is 2, drops
		// to 1 this same frame, and the scene loads before another frame runs.
		timer_test = timer / 60;
		theTimer.text = (timer_test+1).ToString();
		if(timer > 0)
        {
			timer--;
        }
		if (timer <= 1)
		{
			SceneManager.LoadScene("post_game_warehouse");

		}
	}
}
