/*
 * Runs a gun. Each physics step it reads a trigger axis and fires a bullet clone while ammo lasts
 * and the owner is alive, then tells the game manager who fired. The first shot of a match also
 * switches the music to a loud track through SoundManager. ammo and canFire are public because the
 * player script refills them to 5 and true at a reload table.
 */
using UnityEngine;

public class shoot : MonoBehaviour {

	[SerializeField]
	private float speed = 900f;
	[SerializeField]
	private Transform bullet;
	[SerializeField]
	private Transform player;
	[SerializeField]
	private string bullet_owner;
	public bool canFire;
	[SerializeField]
	private Sprite bulletImage;
	[SerializeField]
	private string fire;	 // trigger axis for shooting
	public int ammo;
	public int startingAmmo;

	private float shootTimer;

	private string mode; 

	private manager GM;
    private SoundManager SM;

	[SerializeField]
	private AudioSource gunShot;
	[SerializeField]
	private AudioSource no_ammo;

	[SerializeField]
	private Light muzzleFlash;
	private int flashCooldown;


	void Start () {
		muzzleFlash.enabled = false;
		GM = GameObject.Find ("GAME_MANAGER").GetComponent<manager> ();
        SM = GameObject.Find("AudioManager").GetComponent<SoundManager>();
        mode = GM.currentMode;
		// Modes not listed here keep the ammo values set in the inspector.
		switch (mode) {
		case "heist":
			startingAmmo = 5;
			ammo = 5;
			break;
		case "high_noon":
			startingAmmo = 6;
			ammo = 6;
			break;
		case "arena":
			startingAmmo = 5;
			ammo = 5;
			break;
		case "agency":
			startingAmmo = 5;
			ammo = 5;
			break;
		case "summercamp":
			startingAmmo = 5;
			ammo = 5;
			break;
		case "warehouse":
			startingAmmo = 8;
			ammo = 8;
			break;
		case "range":
			startingAmmo = 5;
			ammo = 5;
			break;
		}
	}

	void Update () {
		// Shoot sets flashCooldown to 5, so the flash stays lit for five rendered frames.
		flashCooldown--;
		if (flashCooldown <= 0) {
			muzzleFlash.enabled = false;
		}
	}


	void FixedUpdate() {
		HandleInput ();


		if (shootTimer > 0) {
			shootTimer--;
		}

	}

	private void HandleInput() {
		// shootTimer is reset after every press that passes this check, even one on an empty gun,
		// so attempts are spaced 30 physics steps apart.
		if (Input.GetAxis (fire) > 0 && shootTimer <= 0) {
			// Running dry also clears canFire, so firing stays off until something sets it true
			// again.
			if (ammo == 0) {
				canFire = false;
				no_ammo.Play ();
			} else if ((canFire == true) && player.GetComponent<new_player_script>().isDead != true) {
				Shoot ();
				ammo--;
			}
			shootTimer = 30;
		}
	}

	private void Shoot() {
		muzzleFlash.enabled = true;
        gunShot.Play ();
		GameObject clone = Instantiate (bullet.gameObject, transform.position, transform.rotation);
		clone.GetComponent<SpriteRenderer>().sprite = bulletImage;
		clone.GetComponent<bullet> ().shooter = bullet_owner;
        // GetFirstFire is checked before SetFirstFire records this owner, so the song changes only
        // while it still reports "none". Range, summercamp and warehouse modes keep the current
        // music.
        if (GM.GetFirstFire() == "none") {
            switch (mode) {
		    case "heist":
                    SM.ChangeSongs("heist_loud");
                    break;
		    case "high_noon":
                    SM.ChangeSongs("high_noon_loud");
                    break;
		    case "arena":
                    SM.ChangeSongs("arena_loud");
                    break;
		    case "agency":
                    SM.ChangeSongs("agency_loud");
                    break;
            }     
        }
		GM.SetFirstFire (bullet_owner);

		// The bullet is pushed along the player's z angle plus 180 degrees. For example, at 0
		// degrees z is pi and the force is (-speed, 0).
		float z = Mathf.Deg2Rad * (player.eulerAngles.z + 180);
	
			switch(mode) {
			case "arena":
				clone.GetComponent<Transform>().localScale = new Vector3 (0.07f, 0.07f, 0.07f);
				break;
			case "heist":
				clone.GetComponent<Transform>().localScale = new Vector3 (1.65f, 1.65f, 1.65f);
				break;
			case "high_noon":
				clone.GetComponent<Transform>().localScale = new Vector3 (1.25f, 1.25f, 1.25f);
				break;
			case "agency":
				clone.GetComponent<Transform>().localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				break;
			case "summercamp":
				clone.GetComponent<Transform>().localScale = new Vector3 (0.07f, 0.07f, 0.07f);
				break;
			case "warehouse":
				clone.GetComponent<Transform>().localScale = new Vector3 (0.07f, 0.07f, 0.07f);
				break;
			case "range":
				clone.GetComponent<Transform>().localScale = new Vector3 (7f, 7f, 7f);
				break;

			}
			clone.GetComponent<Rigidbody2D> ().AddForce (new Vector3(Mathf.Cos(z),Mathf.Sin(z))*speed);
		flashCooldown = 5;
		GM.SetFire (bullet_owner);
	}

}
