/*
 * Lets the player collect this item by coming within 1 unit while essence is below full. It then
 * grants 5 essence and plays its clip. It grows by 4 per second on each axis and is destroyed once
 * past scale 10, about 2.25 seconds from scale 1.
 */
using UnityEngine;

public class Pickable : MonoBehaviour {

	public GameObject canPick;
	
	private bool dying = false;

	private AudioSource audio;

	private EssenceControl playerEssence;

	// Use this for initialization
	void Start () 
	{
		if (canPick == null)
			this.canPick = GameObject.Find("PlayerObject");

		this.audio = GetComponent<AudioSource> ();

		this.playerEssence = canPick.GetComponent<EssenceControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (this.dying) {
			this.transform.localScale += new Vector3(4.0f*Time.deltaTime,4.0f*Time.deltaTime,4.0f*Time.deltaTime);
			
			if (this.transform.localScale.x > 10.0f) 
				Destroy(this.gameObject);
		}

		float dist = Vector3.Distance (this.transform.position, canPick.transform.position);

		if (!this.dying && dist < 1f && !this.playerEssence.isFull()) {
			this.playerEssence.grant(5);
			this.dying = true;

			
			this.audio.PlayOneShot(this.audio.clip,1.0f);
		} 
	}
}
