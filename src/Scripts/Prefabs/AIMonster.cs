/*
 * Drives an enemy through a three-state loop picked each frame by distance to the player.
 * Searching steers toward the target through the NavMeshAgent and ThirdPersonCharacter. Attacking
 * waits for the attack animation to pass three quarters, then takes essence from the player's
 * EssenceControl. Reloading waits for that animation to read low again before the next hit. Shots
 * named EShot lower a private life copy; at zero the object plays a death sound and is destroyed.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Random = UnityEngine.Random;

namespace UnityStandardAssets.Characters.ThirdPerson{
	// This script reads the current path and passes the turning and sideways movement to the ThirdPersonCharacter script.
	// This enables the navigation alogorithm to make the gameobject follow a path when it calculates one.
	[RequireComponent(typeof (UnityEngine.AudioSource))]

	[RequireComponent(typeof (Animator))]
	[RequireComponent(typeof (ThirdPersonCharacter))]
	[RequireComponent(typeof (NavMeshAgent))]
	public class AIMonster : MonoBehaviour
	{
	
		public Transform target;

		public float life = 100.0f;

		public NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
		public ThirdPersonCharacter character { get; private set; } // the character we are controlling

		private enum EnemyStatus {
			Searching= 0,
			Attacking = 1,
			Reloading = 2
		}

		// The current EnemyStatus
		private EnemyStatus m_status;
		
		/// <summary>
		/// Working life copied from the public life field in Start; hits lower only this copy.
		/// </summary>
		private float m_life;

		private float m_distToPlayer;
		
		private FXSounds m_soundman;

		private EssenceControl playerEssence;

		private Animator m_animatorController;

		// Use this for initialization
		private void Start () {
			GameObject player = GameObject.Find ("PlayerObject");
			playerEssence = player.GetComponent<EssenceControl>();
			agent = GetComponentInChildren<NavMeshAgent>();
			character = GetComponent<ThirdPersonCharacter>();

			m_life = this.life;
			m_soundman = GameObject.Find("SoundManager").GetComponent<FXSounds>();


			// The agent moves the body but does not turn it, so all turning comes from the
			// desiredVelocity handed to character.Move.
			agent.updateRotation = false;
			agent.updatePosition = true;

			this.target = player.transform;

			this.m_animatorController = GetComponent<Animator>();
		}
		
		
		// Update is called once per frame
		private void Update () 
		{
			// get distance to player
			this.m_distToPlayer = Vector3.Distance(target.position,this.transform.position);

			switch(this.m_status) {
				case EnemyStatus.Searching:
					this.doSearching();
					break;
				case EnemyStatus.Attacking:
					this.doAtacking();
					break;
				case EnemyStatus.Reloading:
					this.doReloading();
					break;
			}


		}

		private void doReloading() {
			if(this.m_distToPlayer > 2.0f) {
				this.m_status = EnemyStatus.Searching;
				this.m_animatorController.SetBool("attacking",false);
			} else {			
				var state = m_animatorController.GetCurrentAnimatorStateInfo(0);      
						
				// Returns to Attacking only once layer 0's normalizedTime reads below 0.25, after
				// the 0.75 check in doAtacking has fired.
				if(state.normalizedTime < 0.25) {
					m_status = EnemyStatus.Attacking;
				} 
			}

		}

		private void doSearching()  {

			// Entering attack needs under 1 unit but leaving needs over 2 (doAtacking,
			// doReloading), so a player between 1 and 2 units does not flip the state every frame.
			if(this.m_distToPlayer < 1.0f) {
				this.m_status = EnemyStatus.Attacking;
				this.m_animatorController.SetBool("attacking",true);
			} else {			
				
				if (target != null)
					agent.SetDestination(target.position);

				character.Move(agent.desiredVelocity, false, false); 
					
				
			}
		}

		private void doAtacking() {

			if(this.m_distToPlayer > 2.0f) {
				this.m_status = EnemyStatus.Searching;
				this.m_animatorController.SetBool("attacking",false);
			} else {			
				
				var state = m_animatorController.GetCurrentAnimatorStateInfo(0);      
				
				// One hit per pass: past 0.75 of the state the player loses 1.2 essence, then
				// Reloading blocks further hits until normalizedTime drops under 0.25.
				if(state.normalizedTime > 0.75) {
					Debug.Log("Monstruo intenta golpear!"); 
					this.playerEssence.damage(1.2f);
					this.m_soundman.play(this.m_soundman.playerHit2,1.0f);

					m_status = EnemyStatus.Reloading;
				}
			}
		}

		public void OnCollisionEnter(Collision other)
		{
			// Exact name match; the shot's ShotController intensity is the damage, e.g. a shot
			// charged for 0.8 seconds removes 0.8 life.
			if(other.gameObject.name.Equals( "EShot" )) {
				float damage = other.gameObject.GetComponent<ShotController>().intensity;
				
				m_life -= damage;
				Destroy (other.gameObject);

				if (m_life <= 0)
					die ();
				else
					m_soundman.play (m_soundman.skeletonHit, 1.0f);

			}

		}

		public void die() {
			m_soundman.play (m_soundman.skeletonDead, 1.0f);
			Destroy (this.gameObject);
		}

		public void SetTarget(Transform target)
		{
			this.target = target;
		}
	}
}
