using UnityEngine;

[RequireComponent(typeof(EssenceControl))]
public class PlayerController : MonoBehaviour 
{

	// The tipes of status of the weapon
	private enum ShotStatus {
		Available = 0,
		Reloading = 1,
		Charging = 2
	}

	// Dead status
	private enum deadStatus {
		alive = 0,
		dying = 1,
		dead = 2
	}

	// SoundManager
	private FXSounds m_soundman;

	// Animation
	private Animator m_animatorController;

	private deadStatus Dead = deadStatus.alive;

	private ShotStatus m_status = ShotStatus.Available;
	
	public GameObject shotPrefab;
	public float secondsBetweenShots= 0.4f;
	public float shotEssenceCostFactor = 0.3f; // 1 segunda dispara un disparo de factor como intensidad
	public float shotMaxLoadTimeSeconds=1.0f;  // number of seconds to increment damage

	public float shotSpeedMultiplier=2.0f;
	
	public int maxShots= 4;

	private System.DateTime m_lastTime = System.DateTime.Now;

	private float m_shotIntensity;

	private EssenceControl m_playerEssence;

	// Use this for initialization
	void Start () {
		m_soundman = GameObject.Find ("SoundManager").GetComponent<FXSounds>();
		this.m_playerEssence = GetComponent<EssenceControl>();
		m_animatorController = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		// Game is over
		if (Dead == deadStatus.dead)
			return;

		switch(this.m_status) {
			case ShotStatus.Available: // Esperando por activar disparo, si es click (pressed) de disparo, establecer status a cargando
				if(Input.GetButton("Fire1")) {
					this.m_status = ShotStatus.Charging;
					this.m_lastTime=System.DateTime.Now;

					// Sound
					this.m_soundman.play(this.m_soundman.chargingShot,0.5f);
				}

				
				break;
			case ShotStatus.Charging: // Estado cargando => calcular intensidad de disparo
				// The timer starts when Fire1 is first held. Releasing or passing
				// shotMaxLoadTimeSeconds fires the shot.
				System.TimeSpan time = new System.TimeSpan (System.DateTime.Now.Ticks - this.m_lastTime.Ticks);
				
				if (time.TotalSeconds > this.shotMaxLoadTimeSeconds || !Input.GetButton("Fire1")) {
					this.m_soundman.stop();
					this.m_status= ShotStatus.Reloading;
					this.m_lastTime=System.DateTime.Now;

					// Intensity is the seconds spent charging. It is checked once per frame, so it
					// can pass the maximum a little.
					this.m_shotIntensity = (float)time.TotalSeconds;

					// Example: 1 s costs 0.3 essence. This can kill the player, yet the shot still
					// spawns this frame.
					this.m_playerEssence.damage(this.m_shotIntensity*this.shotEssenceCostFactor);

					this.spawnShot();
				}

				break;
			case ShotStatus.Reloading: // Reloading => cuando termina descegar,
				time = new System.TimeSpan (System.DateTime.Now.Ticks - this.m_lastTime.Ticks);
				// The cooldown runs from the moment of firing.
				if (time.TotalSeconds > this.secondsBetweenShots) {
					this.m_status =ShotStatus.Available;
				}
				break;
		}
	}

	public void die() {
		// This stops Update before the scene changes.
		this.Dead = deadStatus.dead;
		this.m_soundman.play (this.m_soundman.playerDead, 1f);

		foreach (Transform child in this.transform) {

		}

		this.m_animatorController.SetBool("Dead",true);
		Application.LoadLevel ("game_over");
	}

	public void spawnShot() {

		GameObject shot = Instantiate(this.shotPrefab, this.transform.position+2*Vector3.up,this.transform.rotation);

		// Example: 1 s of charge gives a speed of 2 times 2, which is 4.
		shot.GetComponent<Rigidbody>().velocity = this.transform.forward.normalized*shotSpeedMultiplier*(1+this.m_shotIntensity);

		// AIMonster needs this exact name, and PortalController checks that it starts with it.
		shot.name = "EShot";

		// Se le agrega un controller a la shot
		shot.AddComponent<ShotController>();

		shot.GetComponent<ShotController>().intensity = this.m_shotIntensity;
		


	}
}
