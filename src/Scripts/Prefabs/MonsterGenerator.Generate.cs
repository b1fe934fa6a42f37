/*
 * Spawns monster prefabs under a "Monsters" object made in Awake, picking a prefab by index or at
 * random and suffixing each clone's name with a running count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class MonsterGenerator : MonoBehaviour {

	GameObject monsterParent;
	int generatedMonsters;

	// Use this for initialization
	void Awake () {
		// Seeds from the hash of the current game time string.
		pseudoRandom = new System.Random(Time.time.ToString().GetHashCode());

		monsterParent = new GameObject("Monsters");
		monsterParent.transform.SetParent(transform);
	}

	public GameObject generateMonster(Vector3 location, int monsterID = -1) {
		int monstersInArray = monsterArray.Length;
		// Any out-of-range ID, including the default -1, falls back to a random index from 0 to
		// length minus one.
		if (monsterID < 0 || monsterID >= monstersInArray) {
			monsterID = pseudoRandom.Next(0, monstersInArray);
	    }

		GameObject theMonster = Instantiate<GameObject>(monsterArray[monsterID], location, Quaternion.identity);

		generatedMonsters++;
		// The count increments first, so the first clone gets suffix 1, e.g. "Slime(Clone)1".
		theMonster.name = theMonster.name + generatedMonsters;

		theMonster.transform.SetParent(monsterParent.transform);

		return theMonster;
	}
}
