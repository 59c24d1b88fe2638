using UnityEngine;

public class player_counter : MonoBehaviour
{

	[SerializeField]
	private GameObject player3_;
	[SerializeField]
	private GameObject player4_;

	private manager GM;


    // Start is called before the first frame update
    void Start()
    {
		GM = GameObject.Find ("GAME_MANAGER").GetComponent<manager> ();
        // Only 2 to 4 players are expected: 3 hides player 4, 2 hides players 3 and 4.
        if (GM.numberOfPlayersInGame <= 3) {
    		player4_.SetActive (false);
            if (GM.numberOfPlayersInGame == 2) {
                player3_.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
