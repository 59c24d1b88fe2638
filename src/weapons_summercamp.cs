/*
 * Sets up the items of four players in the summer-camp level. Everyone starts with a lit
 * flashlight, and Counselors also get a gun. Each frame, the X axis toggles a player's flashlight,
 * with a cooldown per player. A Killer pressing fire (negative axis) reveals their knife, changes
 * their speed and the music, and records them in the game manager. Afterwards theKillerControl
 * names that player's fire axis for other scripts. The arrays are indexed 0–3 for players 1–4, and
 * each needs at least four entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class weapons_summercamp : MonoBehaviour {

    private manager GM;
	private SoundManager SM;
	[SerializeField] private Animator anim;

	[SerializeField]
	private GameObject[]
		playerGuns;
	[SerializeField]
	private GameObject[]
		playerKnives;
	[SerializeField]
	private GameObject[]
		playerFlashlights;

	[SerializeField]
	private GameObject[] players;

	/// <summary>
	/// Tracks whether each flashlight is on, matching the SetActive(true) done in Start.
	/// </summary>
	private bool
		p1flash,
		p2flash,
		p3flash,
		p4flash;
	private bool
		canFlash1,
		canFlash2,
		canFlash3,
		canFlash4;
	private int
		flashCount1,
		flashCount2,
		flashCount3,
		flashCount4;

	/// <summary>
	/// 1-based Killer player number, 0 until a reveal. The switch at the end of Update maps it to a
	/// fire-axis name.
	/// </summary>
	private int theKillerNum;

	public bool knifeRevealed;

	/// <summary>
	/// Stays "escape" until a Killer is revealed.
	/// </summary>
	public string theKillerControl = "escape";



	// Use this for initialization
	void Start () {

        p1flash = true;
        p2flash = true;
        p3flash = true;
        p4flash = true;

        canFlash1 = true;
        canFlash2 = true;
        canFlash3 = true;
        canFlash4 = true;

        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
		SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();

        for (int i = 0; i < 4; i++)
		{
			playerGuns[i].SetActive(false);
			playerKnives[i].SetActive(false);
			playerFlashlights[i].SetActive(true);
                        
		}

		if (GM.GetPlayerRole("p1") == "Counselor")
		{
			playerGuns[0].SetActive(true);
		}
		
		if (GM.GetPlayerRole("p2") == "Counselor")
		{
			playerGuns[1].SetActive(true);
		}
		
		if (GM.GetPlayerRole("p3") == "Counselor")
		{
			playerGuns[2].SetActive(true);
		}
		
		if (GM.GetPlayerRole("p4") == "Counselor")
		{
			playerGuns[3].SetActive(true);     
		}
	}
	
	// Update is called once per frame
	void Update () {

		// The cooldown runs before the input check. A toggle sets the count to 15, and it first
		// drops below 0 sixteen frames later, so a held button toggles once every 16 frames.
		if (!canFlash1)
        {
            flashCount1--;
            if (flashCount1 < 0)
            {
                canFlash1 = true;
            }
        }
        if (Input.GetAxis("p1_x") > 0f && canFlash1)
		{
			playerFlashlights[0].SetActive(!p1flash);
			p1flash = !p1flash;
			canFlash1 = false;
			flashCount1 = 15;
		}

		if (!canFlash2)
        {
            flashCount2--;
            if (flashCount2 < 0)
            {
                canFlash2 = true;
            }
        }
        if (Input.GetAxis("p2_x") > 0f && canFlash2)
		{
			playerFlashlights[1].SetActive(!p2flash);
			p2flash = !p2flash;
			canFlash2 = false;
			flashCount2 = 15;
		}

		if (!canFlash3)
        {
            flashCount3--;
            if (flashCount3 < 0)
            {
                canFlash3 = true;
            }
        }
        if (Input.GetAxis("p3_x") > 0f && canFlash3)
		{
			playerFlashlights[2].SetActive(!p3flash);
			p3flash = !p3flash;
			canFlash3 = false;
			flashCount3 = 15;
		}

		if (!canFlash4)
        {
            flashCount4--;
            if (flashCount4 < 0)
            {
                canFlash4 = true;
            }
        }
        if (Input.GetAxis("p4_x") > 0f && canFlash4)
		{
			playerFlashlights[3].SetActive(!p4flash);
			p4flash = !p4flash;
			canFlash4 = false;
			flashCount4 = 15;
		}

		// The reveal repeats on every frame the axis is held, so its effects are reapplied each
		// time.
		if (Input.GetAxis("p1_fire") < 0f && GM.GetPlayerRole("p1") == "Killer")
		{
			RevealKiller(1, "player_1", 0);
		}

		if (Input.GetAxis("p2_fire") < 0f && GM.GetPlayerRole("p2") == "Killer")
		{
			RevealKiller(2, "player_2", 1);
		}

		if (Input.GetAxis("p3_fire") < 0f && GM.GetPlayerRole("p3") == "Killer")
		{
			RevealKiller(3, "player_3", 2);
		}

		if (Input.GetAxis("p4_fire") < 0f && GM.GetPlayerRole("p4") == "Killer")
		{
			RevealKiller(4, "player_4", 3);
		}

		switch (theKillerNum)
        {
			case 1:
				theKillerControl = "p1_fire";
				break;
            case 2:
				theKillerControl = "p2_fire";
				break;
            case 3:
				theKillerControl = "p3_fire";
				break;
            case 4:
				theKillerControl = "p4_fire";
				break;
        }
	}

	/// <summary>
	/// killerNumber is 1-based and killerID is the 0-based array index, e.g. player 3 is (3,
	/// "player_3", 2). The player object must carry new_player_script.
	/// </summary>
	private void RevealKiller(int killerNumber, string killerPlayerName, int killerID)
    {
		theKillerNum = killerNumber;
		GM.killerName = killerPlayerName;
		playerKnives[killerID].SetActive(true);
		knifeRevealed = true;
		players[killerID].GetComponent<new_player_script>().movementSpeed = 3.5f;
		SM.ChangeSongs("camp_loud");

	}
}
