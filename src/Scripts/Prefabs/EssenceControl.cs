/*
 * Holds the player's essence, which serves as health and as the cost of shots. damage subtracts
 * and triggers death at zero or below, and grant adds up to maxEssence. After either change, both
 * player lights get a range proportional to the current amount.
 */
using UnityEngine;

public class EssenceControl : MonoBehaviour 
{
	public float maxEssence = 20.0f;
	public float initialEssence = 10.0f;
	public float essenceLightFactor = 2f;

	public float basicEssCost = 1.0f;
	
	public GameObject prefab;

	public GameObject player;

	private Light essenceLight;
	private Light spotLight;

	private float essence;

	private FXSounds m_soundman;


	// Use this for initialization
	void Start () 
	{
		this.essence = this.initialEssence;
		this.player = GameObject.Find ("PlayerObject");

		this.essenceLight = this.player.transform.FindChild("EssenceLight").GetComponent<Light>();
		this.spotLight = this.player.transform.FindChild("Spotlight").GetComponent<Light>();

		this.m_soundman = GameObject.Find ("SoundManager").GetComponent<FXSounds>();

		this.updateLight ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void spawnEssence(float x, float y) {
	}

	public bool isFull() {
		// Exact comparison works at the cap because grant clamps essence to exactly maxEssence.
		return this.essence == this.maxEssence;
	}

	public void attack() {
		
	}

	public void updateLight() {
		// Range is essenceLightFactor times essence, e.g. 2 × 10 = 20 at the start.
		this.essenceLight.range = this.essenceLightFactor*this.essence;
		this.spotLight.range = this.essenceLightFactor * this.essence;
	}

	private void checkDead() {
		if (this.essence <= 0) {
			this.player.GetComponent<PlayerController>().die();
		}
	}

	public void damage(float dam) {
		this.essence -= dam;
		this.updateLight ();
		this.checkDead ();
	}

	public void grant(float ess) {
		this.essence += ess;
		if (this.essence > this.maxEssence)
			this.essence = this.maxEssence;
		
		this.updateLight ();
	}
}
