using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sets the player count from a UI button and goes straight to name entry.
/// </summary>
public class player_selector : MonoBehaviour
{
    private int numberOfPlayers;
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

    /// <summary>
    /// num is passed on as given; the other screens only treat 2 and 3 as special and handle
    /// anything else as four players.
    /// </summary>
    public void ChangeNumber(int num)
    {
        numberOfPlayers = num;
        BeginGame();
    }

    public void BeginGame()
    {
        GM.numberOfPlayersInGame = numberOfPlayers;
        SceneManager.LoadScene("name_enter");
    }
}
