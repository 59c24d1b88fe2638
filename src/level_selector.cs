/*
 * Tracks which of six levels are enabled for random selection, showing an On or Off text for each
 * and counting how many are on. Start enables all six, then switches off agency below four
 * players, and also camp and noon at two. Pressing start as player 1 passes the enabled scene
 * names to the game manager and asks it to load a random level, or shows a warning text when none
 * are enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_selector : MonoBehaviour {

    private manager GM;

    //TEXTS
    [SerializeField]
    private Text heistOn;
    [SerializeField]
    private Text heistOff;

    [SerializeField]
    private Text noonOn;
    [SerializeField]
    private Text noonOff;

    [SerializeField]
    private Text arenaOn;
    [SerializeField]
    private Text arenaOff;

    [SerializeField]
    private Text agencyOn;
    [SerializeField]
    private Text agencyOff;

    [SerializeField]
    private Text campOn;
    [SerializeField]
    private Text campOff;

    [SerializeField]
    private Text warehouseOn;
    [SerializeField]
    private Text warehouseOff;

    [SerializeField]
    private Text disableText;

    /// <summary>
    /// Only used to seed level_stats; the array gets copies of their values, so later changes to
    /// level_stats do not reach these fields.
    /// </summary>
    bool heist_;
    bool noon_;
    bool arena_;
    bool agency_;
    bool camp_;
    bool warehouse_;
    /// <summary>
    /// Indexed like levels_: 0 heist, 1 high_noon, 2 arena, 3 agency, 4 summercamp, 5 warehouse.
    /// </summary>
    bool[] level_stats;

    /// <summary>
    /// Count of levels marked on; it changes only when an On text actually flips, so repeated
    /// toggles of one level are not counted twice.
    /// </summary>
    private int levelsOn = 6;

    string[] levels_;

    [SerializeField]
    private GameObject[] agencyButtons;
    [SerializeField]
    private GameObject[] campButtons;
    [SerializeField]
    private GameObject[] noonButtons;
	

	// Use this for initialization
	void Start () {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        level_stats = new bool[] { heist_, noon_, arena_, agency_, camp_, warehouse_ };
        levels_ = new string[] { "heist", "high_noon" ,"arena", "agency", "summercamp", "warehouse"};

        heistOn.enabled = true;
        noonOn.enabled = true;
        arenaOn.enabled = true;
        agencyOn.enabled = true;
        campOn.enabled = true;
        warehouseOn.enabled = true;

        heistOff.enabled = false;
        noonOff.enabled = false;
        arenaOff.enabled = false;
        agencyOff.enabled = false;
        campOff.enabled = false;
        warehouseOff.enabled = false;

        // All six start enabled, overwriting the false values copied in above.
        for (int i = 0; i < 6; i++)
        {
            level_stats[i] = true;
        }

        disableText.enabled = false;

        //Remove Map when player slider is less then the specific recommended number of players
        if (GM.numberOfPlayersInGame <= 3)
        {
            // Below four players agency is hidden; at exactly two, camp and noon go too, leaving
            // levelsOn at 3.
            agencyButtons[0].SetActive(false);
            agencyButtons[1].SetActive(false);
            ChangeLevelStatusFalse("agency");
            if (GM.numberOfPlayersInGame == 2)
            {
                campButtons[0].SetActive(false);
                campButtons[1].SetActive(false);
                ChangeLevelStatusFalse("camp");
                noonButtons[0].SetActive(false);
                noonButtons[1].SetActive(false);
                ChangeLevelStatusFalse("noon");
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so holding start calls LoadNextScene repeatedly.
        if (Input.GetAxis("p1_start") > 0) {
            LoadNextScene();
        }
	}


    public void LoadNextScene()
    {
        // Adds each enabled scene name to GM.levels without clearing it, so repeated calls append
        // the names again.
        for (int i = 0; i < 6; i++)
        {
            if (level_stats[i] == true)
            {
                GM.levels.Add(levels_[i]);
            }
        }
        // With zero levels on, the warning text is shown instead of loading.
        if (levelsOn > 0)
        {
            GM.LoadRandomLevel_();
        }
        else
        {
            disableText.enabled = true;
        }
        
    }

    public void ChangeLevelStatusTrue(string level)
    {
        Text textOn = null;
        Text textOff = null;
        
        // level takes the short keys heist, noon, arena, agency, camp or warehouse, not the scene
        // names in levels_; any other key leaves textOn null for the check below.
        switch (level)
        {
            case "heist":
                level_stats[0] = true;
                textOn = heistOn;
                textOff = heistOff;
                break;
            case "noon":
                level_stats[1] = true;
                textOn = noonOn;
                textOff = noonOff;
                break;
            case "arena":
                level_stats[2] = true;
                textOn = arenaOn;
                textOff = arenaOff;
                break;
            case "agency":
                level_stats[3] = true;
                textOn = agencyOn;
                textOff = agencyOff;
                break;
            case "camp":
                level_stats[4] = true;
                textOn = campOn;
                textOff = campOff;
                break;
            case "warehouse":
                level_stats[5] = true;
                textOn = warehouseOn;
                textOff = warehouseOff;
                break;
        }
        // Only a level shown as off raises the count and hides the warning; the stat is set either
        // way.
        if (textOn.enabled == false)
        {
            textOn.enabled = true;
            textOff.enabled = false;
            levelsOn += 1;
            disableText.enabled = false;
        }
    }
    public void ChangeLevelStatusFalse(string level)
    {
        Text textOn = null;
        Text textOff = null;
        switch (level)
        {
            case "heist":
                level_stats[0] = false;
                textOn = heistOn;
                textOff = heistOff;
                break;
            case "noon":
                level_stats[1] = false;
                textOn = noonOn;
                textOff = noonOff;
                break;
            case "arena":
                level_stats[2] = false;
                textOn = arenaOn;
                textOff = arenaOff;
                break;
            case "agency":
                level_stats[3] = false;
                textOn = agencyOn;
                textOff = agencyOff;
                break;
            case "camp":
                level_stats[4] = false;
                textOn = campOn;
                textOff = campOff;
                break;
            case "warehouse":
                level_stats[5] = false;
                textOn = warehouseOn;
                textOff = warehouseOff;
                break;
        }
        // Only a level shown as on lowers the count, so disabling the same level twice subtracts
        // once.
        if (textOn.enabled == true)
        {
            textOn.enabled = false;
            textOff.enabled = true;
            levelsOn -= 1;
        }
    }
}
