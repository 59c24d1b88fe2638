using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Returns to the menu when any player presses start, or through GoAhead.
/// </summary>
public class go_to_main_menu : MonoBehaviour

{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("p1_start") > 0 || Input.GetAxis("p2_start") > 0 || Input.GetAxis("p3_start") > 0 || Input.GetAxis("p4_start") > 0)
        {
            SceneManager.LoadScene("main_menu");
        }
    }

    public void GoAhead()
    {
        SceneManager.LoadScene("main_menu");
    }
}
