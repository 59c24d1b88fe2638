using UnityEngine;
using UnityEngine.SceneManagement;

public class skip_to_game : MonoBehaviour
{
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {
        // KeypadMinus and KeypadDivide jump straight to the heist game or the role reveal scene.
        if(Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            SceneManager.LoadScene("game_heist");
        }
        if(Input.GetKeyDown(KeyCode.KeypadDivide))
        {
            SceneManager.LoadScene("role_reveal");
        }
    }
}
