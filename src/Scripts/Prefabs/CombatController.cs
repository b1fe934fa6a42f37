using UnityEngine;

public class CombatController : MonoBehaviour {

	private EssenceControl playerEssence;

	// Use this for initialization
	void Start () 
	{
		playerEssence = GameObject.Find("PlayerObject").GetComponent<EssenceControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Damage always goes to the player's essence, whatever target is passed.
	/// </summary>
	public void tryAttack(Transform src, Transform target, float distance, float damage) {
		float dist = Vector3.Distance (src.transform.position, target.transform.position);

		if (dist <= distance) {
			playerEssence.damage (damage);
		}
	}
}
