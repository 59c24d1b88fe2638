using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes to the menu on any player's start or keypad minus, through the same GoAhead a UI button can
/// call.
/// </summary>
public class go_to_warning : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetAxis("p1_start") > 0 || Input.GetAxis("p2_start") > 0 || Input.GetAxis("p3_start") > 0 || Input.GetAxis("p4_start") > 0 || Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            GoAhead();
        }
	}

    public void GoAhead()
    {
        SceneManager.LoadScene("main_menu");
    }
}
