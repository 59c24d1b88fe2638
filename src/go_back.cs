using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sets the mode to "range" and returns to the menu on player 1's B button or a UI call.
/// </summary>
public class go_back : MonoBehaviour {

    manager GM;

    // Use this for initialization
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        GM.currentMode = "range";
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("p1_b") > 0)
        {
            SceneManager.LoadScene("main_menu");
        }
    }

    public void go_back_to_menu()
    {
        SceneManager.LoadScene("main_menu");
    }
}
