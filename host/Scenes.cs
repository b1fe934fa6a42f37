// The engine player's part: builds in code the scenes that the scripts load, with only the objects
// that they look up and the prefabs that they instantiate.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public static class Scenes {
	public static void Register() {
		Engine.scenes["game_over"] = GameOver;
		Engine.scenes["map_ambient"] = Map;
	}

	// Fire1 loads the level, from level 0 again
	public static void GameOver() {
		GameObject menu = new GameObject("GameOver");
		menu.AddComponent<GameInit>();
		menu.AddComponent<LevelLoader>();
	}

	public static void Map() {
		GameObject player = new GameObject("PlayerObject");
		player.AddComponent<PlayerController>().shotPrefab = Shot();
		player.AddComponent<Animator>();
		Child(player, "EssenceLight").AddComponent<Light>();
		Child(player, "Spotlight").AddComponent<Light>();

		MapGenerator map = new GameObject("GameController").AddComponent<MapGenerator>();
		map.useRandomSeed = true;
		map.pieceArray = new[] { Piece("Floor"), Piece("Rock") };
		map.initialPiece = Piece("SpawnPiece");
		map.closingPiece = Piece("Wall", true);
		map.portalPiece = Piece("Portal", true);
		map.portalPiece.AddComponent<Renderer>();
		map.portalPiece.AddComponent<MatOffsetAnimator>();
		GameObject monster = Prefab("Skeleton");
		monster.AddComponent<AIMonster>();
		Body(monster);
		map.monsterArray = new[] { monster };
		map.mainCharacter = player;

		FXSounds sounds = new GameObject("SoundManager").AddComponent<FXSounds>();
		foreach (var field in typeof(FXSounds).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(sounds, new AudioClip { name = field.Name });

		Child(Child(new GameObject("Canvas"), "Image"), "Text").AddComponent<Text>();
		Child(Child(new GameObject("LevelCanvas"), "Image"), "Text").AddComponent<Text>();

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<OrthographicCamPosition>().m_Target = player.transform;
	}

	// an object kept out of the scene, for Instantiate
	static GameObject Prefab(string name) {
		GameObject prefab = new GameObject(name);
		Engine.roots.Remove(prefab);
		return prefab;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	// a one-unit piece with the box that MapGenerator measures; a solid one has a body that shots meet
	static GameObject Piece(string name, bool solid = false) {
		GameObject piece = Prefab(name);
		piece.AddComponent<BoxCollider>();
		if (solid)
			Body(piece);
		return piece;
	}

	// three units tall, as high as a shot flies
	static void Body(GameObject prefab) {
		BoxCollider body = prefab.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 1.5f, 0);
		body.size = new Vector3(1, 3, 1);
	}

	static GameObject Shot() {
		GameObject shot = Prefab("Shot");
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		return shot;
	}
}
