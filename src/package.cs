/*
 * Spawns the box a player carries. Start stamps this spawner's owner on the box object through
 * box_prefab. BoxSpawn clones the box at the spawner with the configured sprite and no rotation,
 * and returns it for the player script to carry.
 */
using UnityEngine;

public class package : MonoBehaviour
{

	public GameObject box;
	public Sprite box_sprite;
	private manager GM;
    public Rigidbody2D myBoxRigidBody;
	private GameObject clone;

	[SerializeField]
	private string box_owner;

    // Start is called before the first frame update
    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        myBoxRigidBody = GetComponent<Rigidbody2D>();
		box.GetComponent<box_prefab> ().SetOwner (box_owner);
    }

    // Update is called once per frame
    void Update()
    {


    }

	public GameObject BoxSpawn()
	{
		clone = Instantiate (box, transform.position, transform.rotation);
		clone.GetComponent<SpriteRenderer> ().sprite = box_sprite;
		clone.GetComponent<Transform> ().rotation = Quaternion.identity;
        myBoxRigidBody = clone.GetComponent<Rigidbody2D>();
        return clone;

    }
}
