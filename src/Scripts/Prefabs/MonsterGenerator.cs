/*
 * Spawns a random monster prefab at a random point around this object. Spawns come at intervals
 * drawn from a normal distribution with the given mean and standard deviation. Each spawned
 * monster's AIMonster is pointed at the player.
 */
using UnityEngine;
using System;
using UnityStandardAssets.Characters.ThirdPerson;

public partial class MonsterGenerator : MonoBehaviour {

	private System.Random pseudoRandom;

	public GameObject[] monsterArray;

	public double meanSpanTimeSecs = 10.0f;

	public float monsterGenRadius = 1; // Area to put randomly a monster

	public double stdDevSpanTimeSecs = 5.0f;

	public float monsterGenHeight = 0.5f;

	private DateTime lastTime;

	private TimeSpan spanTime;
	
	private TimeSpan spanTimeLimit;

	// Use this for initialization
	void Start () {
		this.pseudoRandom = new System.Random ();
		this.lastTime = DateTime.Now;
		// Overwrites any height set before Start, such as the 3.0 MapGenerator assigns, with half
		// this object's scale.
		this.monsterGenHeight = this.transform.localScale.y/2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.spanTime = new TimeSpan (DateTime.Now.Ticks - this.lastTime.Ticks);

		// spanTimeLimit starts at zero, so the first monster appears on the first Update.
		if (this.spanTime > this.spanTimeLimit) {
			this.lastTime = DateTime.Now;

			this.spawnMonster();
			
			this.calcNextSpawn();
		}
	}

	private void calcNextSpawn()  {
		double timeS, x1, x2, y1;
		//Box-Muller transform
		do {
			x1 = pseudoRandom.NextDouble ();
			x2 = pseudoRandom.NextDouble ();
			y1 = Math.Sqrt (-2.0 * Math.Log (x1)) * Math.Cos (2 * Math.PI * x2);
			// Negative draws are rejected and redrawn.
			timeS = this.stdDevSpanTimeSecs * y1 + this.meanSpanTimeSecs;
		} while (timeS < 0);


		// The cast applies to timeS before multiplying, so 12.7 seconds becomes a 12 second wait.
		this.spanTimeLimit = new TimeSpan ((long)timeS * TimeSpan.TicksPerSecond);
	}

	private void spawnMonster() {
		int n = this.monsterArray.Length;
		int index = this.pseudoRandom.Next(0,n);
		float x, y,angle, distance;
		Vector3 pos;

		angle = this.pseudoRandom.Next (0, 360); //0-360degree
		// Distance is uniform up to 90% of the radius, keeping spawns inside the generation area.
		distance = (float)this.pseudoRandom.NextDouble () * this.monsterGenRadius*0.9f; // up to a 90% of the distance

		x = (float)(distance * Math.Cos (angle));
		y = (float)(distance * Math.Sin (angle));

		pos = this.transform.position;
		pos.x = pos.x + x;
		pos.y = monsterGenHeight;
		pos.z = pos.z + y;

		GameObject monsterInstance = generateMonster(pos, index);

		monsterInstance.GetComponent<AIMonster> ().target = GameObject.Find ("PlayerObject").transform;

		Debug.Log ("Monster creado: "+monsterInstance.transform.position.ToString("F"));
	}
}
