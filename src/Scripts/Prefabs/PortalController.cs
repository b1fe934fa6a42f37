/*
 * Gives a portal tile life that player shots wear down by their intensity, and each hit plays a
 * louder sound for stronger shots. At zero the portal plays the destroy sound, tells the
 * MapGenerator on GameController to count one fewer portal, and destroys its own GameObject.
 */
using UnityEngine;

[RequireComponent(typeof (AudioSource))]
public class PortalController : MonoBehaviour {

	private FXSounds m_soundman;
	
	private MapGenerator m_mapGen;

	public float life=3.0f;

	// Use this for initialization
	void Start () 
	{
		this.m_soundman = GameObject.Find ("SoundManager").GetComponent<FXSounds>();
		this.m_mapGen = GameObject.Find ("GameController").GetComponent<MapGenerator>();

	}

	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name.StartsWith ("EShot")) {
			float damage = col.gameObject.GetComponent<ShotController>().intensity;
			this.life -= damage;
			Destroy(col.gameObject);

			if (this.life <= 0) {
				this.die();
			} else {
				this.m_soundman.play(this.m_soundman.portalHit,0.3f+damage);
			}

		}


	}

	void die() {
		this.m_soundman.play(this.m_soundman.portalDestroy,1.0f);
		this.m_mapGen.destroyPortal ();
		Destroy (this.gameObject);
	}
}
