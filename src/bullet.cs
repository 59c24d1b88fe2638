/*
 * Runs a projectile. Each physics step it pushes itself forward and ignores collisions with its
 * gun's collider and between objects on layer 8. On its first collision it records a Player-tagged
 * victim's name and destroys itself. The shooter string is filled in by the shoot script when it
 * spawns the bullet.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

	[SerializeField]
	private float speed;
	private Rigidbody2D myRigidBody;
	[SerializeField]
	private GameObject gunRigidBody;

	public string shooter;
	private string gameMode;

	private manager GM;
	private string victimName;
	private bool canDestroyNow;

	void Start () {
		GM = GameObject.Find ("GAME_MANAGER").GetComponent<manager> ();
	}

	void Update () {
		
	}

	void FixedUpdate () {

		this.GetComponent<Rigidbody2D> ().AddForce (transform.forward * 1000);
		Physics2D.IgnoreCollision (this.GetComponent<Collider2D> (), gunRigidBody.GetComponent<Collider2D> ());
		Physics2D.IgnoreLayerCollision (8, 8, true);



	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag == "Player") {
			victimName = col.gameObject.name;
		}
		Destroy (gameObject);

	}
}
