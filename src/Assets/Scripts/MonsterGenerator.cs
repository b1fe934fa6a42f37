using System;
using UnityEngine;
using UnityEngine.UI;

public class MonsterGenerator : MonoBehaviour {
	public GameObject[] monsterArray;

	GameObject monsterParent;
	System.Random pseudoRandom;
	int generatedMonsters;

	private long m_nextGenTimeTicks;

	public float meanSpanTimeSecs = 30.0f;
	public float stdDevSpanTimeSecs = 5.0f;

	public float monsterGenHeight = 3.0f;
	public float monsterGenRadius = 50.0f;

	// Use this for initialization
	void Awake () {
		System.String s = Time.time.ToString();
		pseudoRandom = new System.Random(s.GetHashCode());

		monsterParent = new GameObject("Monsters");
		monsterParent.transform.SetParent(transform);

		setNextGenTime();
	}

	void Start () {
	}

	void setNextGenTime () {
		double delta = RandNormal(meanSpanTimeSecs, stdDevSpanTimeSecs);

		var genTime = DateTime.Now.AddSeconds(delta);
 		m_nextGenTimeTicks = (genTime).Ticks;
	}

	// Update is called once per frame
	void Update () {

		if  (DateTime.Now.Ticks > m_nextGenTimeTicks) {
			Vector3 randomLoc = transform.position + RandVector3()*monsterGenRadius;
			randomLoc.y = monsterGenHeight;

			generateMonster(randomLoc);
			setNextGenTime();
		}
	}

	public GameObject generateMonster(Vector3 location, int monsterID = -1) {
		int monstersInArray = monsterArray.Length;
		if (monsterID < 0 || monsterID >= monstersInArray) {
			monsterID = pseudoRandom.Next(0, monstersInArray);
	    }

		GameObject theMonster = Instantiate<GameObject>(monsterArray[monsterID], location, Quaternion.identity);

		generatedMonsters++;
		theMonster.name = theMonster.name + generatedMonsters;

		theMonster.transform.SetParent(monsterParent.transform);

		return theMonster;
	}

	double RandNormal(double mean, double stdDev)
	{
		double u1 = pseudoRandom.NextDouble();
		double u2 = pseudoRandom.NextDouble();
		double randStdNormal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Sin(2.0 * Math.PI * u2);
        double randNormal = mean + stdDev * randStdNormal;
		return randNormal;
	}

	Vector3 RandVector3 () {
		Vector3 v = new Vector3((float) pseudoRandom.NextDouble(),(float) pseudoRandom.NextDouble(),(float) pseudoRandom.NextDouble());
		return v.normalized;
	}
}
