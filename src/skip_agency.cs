using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keypad shortcuts that jump straight to the role-mode game or the role reveal.
/// </summary>
public class skip_agency : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            SceneManager.LoadScene("game_agency");
        }
        
        if (Input.GetKeyDown(KeyCode.KeypadDivide))
        {
            SceneManager.LoadScene("role_reveal");
        }
    }
}
