using UnityEngine;

/// <summary>
/// Stores which player a box first belonged to.
/// </summary>
public class box_prefab : MonoBehaviour {

	[SerializeField] private string original_owner;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		   
	}

	public void SetOwner( string owner )
	{
		original_owner = owner;
	}

	public string GetOwner()
	{
		return original_owner;
	}

}
