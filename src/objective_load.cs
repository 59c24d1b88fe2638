using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Per-map briefing screen: it moves on to map_name once every player has pressed A, or as soon as
/// Return is pressed.
/// </summary>
public class objective_load : MonoBehaviour
{
    private bool p1_pressed, p2_pressed, p3_pressed, p4_pressed;
    [SerializeField]
    public string map_name; //name of the map this controller is on

    [SerializeField]
    private Text p1_check;
    [SerializeField]
    private Text p2_check;
    [SerializeField]
    private Text p3_check;
    [SerializeField]
    private Text p4_check;

    // Start is called before the first frame update
    void Start()
    {
        p1_check.enabled = false;
        p2_check.enabled = false;
        p3_check.enabled = false;
        p4_check.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        //player can move to the game if all players are ready
        if(Input.GetAxis("p1_a") > 0)
        {
            p1_pressed = true;
            p1_check.enabled = true;
        }
        if(Input.GetAxis("p2_a") > 0)
        {
            p2_pressed = true;
            p2_check.enabled = true;
        }
        if(Input.GetAxis("p3_a") > 0)
        {
            p3_pressed = true;
            p3_check.enabled = true;
        }
        if(Input.GetAxis("p4_a") > 0)
        {
            p4_pressed = true;
            p4_check.enabled = true;
        }

        // Unlike the name and role screens, no seat is pre-marked here, so with fewer than four
        // pads this waits for Return.
        if(p1_pressed && p2_pressed && p3_pressed && p4_pressed)
        {
            SceneManager.LoadScene(map_name);
        }

        if(Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene(map_name);
        }
    }
}
