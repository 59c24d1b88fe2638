using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_buttons : MonoBehaviour
{
    private manager GM;
    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartGame()
    {
        // The main start button always sets up a four-player game.
        GM.numberOfPlayersInGame = 4;
        SceneManager.LoadScene("name_enter");
    }

    public void GoToRules()
    {
        SceneManager.LoadScene("instructions");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
