using UnityEngine;
using UnityEngine.SceneManagement;

public class high_noon_skip_to_game : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // KeypadMinus and KeypadDivide jump straight to the high noon game or the role reveal
        // scene.
        if (Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            SceneManager.LoadScene("game_high_noon");
        }
        if (Input.GetKeyDown(KeyCode.KeypadDivide))
        {
            SceneManager.LoadScene("role_reveal");
        }
    }
}
