/*
 * Spawns the map prefab at this object's position and rotation. Then, for each entry in playas, it
 * sets that entry's sprite to the "player_1" resource and spawns a copy of the first entry at (20,
 * 20).
 */
using UnityEngine;

public class Map : MonoBehaviour
{
	public GameObject map;
	public GameObject[] playas;

	void Start ()
	{
		GameObject clone = Instantiate(map, transform.position, transform.rotation);
		for (int i = 0; i < playas.Length; i++) {
			playas[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("player_1");
			GameObject spawn = Instantiate (playas [0], new Vector3 (20f, 20f, 0f), playas [0].transform.rotation);
			spawn.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("player_1");
		}
	}

	void Update ()
	{	
	}
}
