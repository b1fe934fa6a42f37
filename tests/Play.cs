// Drives the scripts through the host's scene builders and the stand-in's frames, as the host joins them.
// The stand-in's scene is global, so no test runs beside another.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	static Play() {
		Scenes.Register();
	}

	public static List<string> log {
		get { return Engine.log; }
	}

	// loads the scene from the given level and runs its first frame
	public static void Load(string scene, int level = 0) {
		// The level is set before loading because the scene reads it while building.
		ApplicationModel.currentLevel = level;
		// A fresh log, released keys and a cleared quit flag keep each load's assertions to that
		// load alone.
		Engine.log = new List<string>();
		Engine.held.Clear();
		Engine.quit = false;
		Engine.Load(scene);
		Frames(1);
	}

	public static void Frames(int count, params string[] held) {
		// The held set is replaced, not added to, so a call without names releases every key;
		// Charge relies on this to let Fire1 go.
		Engine.held = new HashSet<string>(held);
		for (int i = 0; i < count; i++)
			Engine.Frame(1 / 60f);
	}

	public static List<GameObject> Named(string start) {
		return Engine.Scene().Where(g => g.name.StartsWith(start)).ToList();
	}

	public static List<GameObject> Portals() {
		return Named("Portal");
	}

	public static GameObject player {
		get { return GameObject.Find("PlayerObject"); }
	}

	// the player's light, which is his essence
	public static float light {
		get { return player.transform.FindChild("EssenceLight").GetComponent<Light>().range; }
	}

	// no monster comes from the portals
	public static void Calm() {
		foreach (GameObject portal in Portals())
			portal.GetComponent<MonsterGenerator>().enabled = false;
	}

	// holds Fire1 for that long in real time, lets go, and gives the intensity of the shot that leaves
	public static float Charge(float seconds) {
		Engine.held = new HashSet<string> { "Fire1" };
		Engine.Run(seconds);
		Frames(1);
		// The newest shot is last.
		return Named("EShot").Last().GetComponent<ShotController>().intensity;
	}

	// the player shoots again, and the shot meets the target in the next frame
	public static void Hit(GameObject target) {
		player.GetComponent<PlayerController>().spawnShot();
		// The shot is put 2 units up and 0.45 in front of the target, so it meets it in the next
		// frame.
		Named("EShot").Last().transform.position = target.transform.position + new Vector3(0, 2, -0.45f);
		Frames(1);
	}

	public static void Kill(GameObject target) {
		// The 100-hit cap ends the loop even if the target never dies.
		for (int i = 0; i < 100 && Engine.Scene().Contains(target); i++)
			Hit(target);
	}
}
