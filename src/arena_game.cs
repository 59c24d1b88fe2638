/*
 * Once the shared manager reports three or more dead players, it blocks for half a second and
 * loads the arena results scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class arena_game : MonoBehaviour
{
    private manager GM; 
    
    private void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
    }

    private void Update()
    {
        if (GM.playersDead >= 3)
        {
            System.Threading.Thread.Sleep(500);
            
            SceneManager.LoadScene("post_game_arena");
        }
    }
}
