using UnityEngine;

/// <summary>
/// Stores which player the money first belonged to.
/// </summary>
public class money_prefab : MonoBehaviour {

	[SerializeField] private string original_owner_cash;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		  
	}

	public void SetOwnerCash(string owner)
    {
		original_owner_cash = owner;
    }

	public string GetOwnerCash()
    {
		return original_owner_cash;
    }
}
