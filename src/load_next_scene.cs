/*
 * Runs the ready-up screen after names are entered. Each player's start axis shows their check
 * mark and marks them ready, both here and on the game manager. Slots beyond the chosen player
 * count are hidden and pre-readied in Start, so the all-ready test can still pass. When all four
 * flags are set, or Enter is pressed, Advance sends the four entered names to the game manager and
 * loads the level picker.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class load_next_scene : MonoBehaviour
{
    private int gameMode;
    [SerializeField]
    private GameObject nameChangers1;
    [SerializeField]
    private GameObject nameChangers2;
    [SerializeField]
    private GameObject nameChangers3;
    [SerializeField]
    private GameObject nameChangers4;
    [SerializeField]
    private Text p1Check;
    [SerializeField]
    private Text p2Check;
    [SerializeField]
    private Text p3Check;
    [SerializeField]
    private Text p4Check;
    [SerializeField]
    private GameObject p3_allText;
    [SerializeField]
    private GameObject p4_allText;



    private bool ready1;
    private bool ready2;
    private bool ready3;
    private bool ready4;

    private manager GM; //reference to Game Manager

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        p1Check.enabled = false;
        p2Check.enabled = false;
        p3Check.enabled = false;
        p4Check.enabled = false;
        // Only counts of 2 and 3 are handled. Any other count, such as 4, leaves every slot
        // visible and waiting for its start press.
        if(GM.numberOfPlayersInGame == 2)
        {
            p3_allText.SetActive(false);
            p4_allText.SetActive(false);
            // Hidden slots count as ready locally and on the game manager, so screens that read
            // those flags treat them the same way.
            ready3 = true;
            ready4 = true;
            GM.readyp3 = true;
            GM.readyp4 = true;
        }
        else if(GM.numberOfPlayersInGame == 3)
        {
            p4_allText.SetActive(false);
            ready4 = true;
            GM.readyp4 = true;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("p1_start") > 0)
        {
            p1Check.enabled = true;
            ready1 = true;
            GM.readyp1 = true;
        }
        if (Input.GetAxis("p2_start") > 0)
        {
            p2Check.enabled = true;
            ready2 = true;
            GM.readyp2 = true;
        }
        if (Input.GetAxis("p3_start") > 0)
        {
            p3Check.enabled = true;
            ready3 = true;
            GM.readyp3 = true;
        }
        if (Input.GetAxis("p4_start") > 0)
        {
            p4Check.enabled = true;
            ready4 = true;
            GM.readyp4 = true;
        }

        // Ready flags are never cleared here, so once all four are set Advance is called again on
        // every later frame this object still updates.
        if (ready1 && ready2 && ready3 && ready4)
        {
            Advance();
        }

        // Enter skips the ready check entirely and advances with whatever names are entered.
        if(Input.GetKeyDown(KeyCode.Return))
        {
            Advance();
        }
    }


    public void Advance()
    {
                
        // Names are read from the four name-entry objects in slot order, hidden slots included,
        // and passed in p1 to p4 order.
        GM.SetTheNames(nameChangers1.GetComponent<test_new_names>().theName, nameChangers2.GetComponent<test_new_names>().theName, nameChangers3.GetComponent<test_new_names>().theName, nameChangers4.GetComponent<test_new_names>().theName);
        SceneManager.LoadScene("pick_levels");
    }
}
