/*
 * Spawns the cash object a player carries. In heist, high_noon and warehouse modes, Start stamps
 * this spawner's owner on the cash object's money_prefab. cashSpawn clones the cash object at the
 * spawner, scales it for the mode, clears its rotation and returns it. The player script calls
 * cashSpawn when it touches a money table.
 */
using UnityEngine;

public class money : MonoBehaviour
{

	public GameObject cash;
    private manager GM;
    private Rigidbody2D myCashRigidBody;
    private GameObject clone;

	[SerializeField]
	private string original_owner_money;

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
		if(GM.currentMode == "heist" || GM.currentMode == "high_noon" || GM.currentMode == "warehouse") {
			myCashRigidBody = GetComponent<Rigidbody2D> (); 
			cash.GetComponent<money_prefab> ().SetOwnerCash (original_owner_money);
		}
    }

    // Update is called once per frame
    void Update()
    {


    }

    public GameObject cashSpawn()
    {
        clone = Instantiate(cash, transform.position, transform.rotation);
		// Modes other than these three keep the scale the cash object already has.
		if (GM.currentMode == "heist" || GM.currentMode == "high_noon") {
			clone.GetComponent<Transform> ().localScale = new Vector2 (0.5f, 0.5f);
		} else if (GM.currentMode == "warehouse") {
			clone.GetComponent<Transform> ().localScale = new Vector2 (0.025f, 0.025f);
		}
        clone.GetComponent<Transform>().rotation = Quaternion.identity;
        myCashRigidBody = clone.GetComponent<Rigidbody2D>();
        return clone;

    }
}
