using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void StartSceneStartsAgainFromLevelZeroAndFire1LoadsTheMap() {
		// Level 5 is given so that the zero asserted next can only come from the game-over scene's
		// own objects during its first frame.
		Play.Load("game_over", 5);
		Assert.Equal(0, ApplicationModel.currentLevel);
		// Engine.Frame carries out a requested load at the end of the frame, so one frame with
		// Fire1 held is enough for the map's log line.
		Play.Frames(1, "Fire1");
		Assert.Contains("Level loaded: map_ambient", Play.log);
		Assert.NotNull(GameObject.Find("GameController"));
	}

	[Fact]
	public void LevelOneIsWalledRoundWithASpawnCentreAndEightPortalsAndTheNextIsBigger() {
		Play.Load("map_ambient");
		Dictionary<string, string> cells = new Dictionary<string, string>();
		// Pieces are keyed by the bracketed part of their names; Add throws on a duplicate key, so
		// two pieces in one cell fail the test.
		foreach (Transform piece in GameObject.Find("Map").transform)
			cells.Add(piece.gameObject.name.Substring(piece.gameObject.name.IndexOf('[')), piece.gameObject.name);
		// With the 17 by 17 lookups below, a count of 289 means every cell holds exactly one
		// piece.
		Assert.Equal(17 * 17, cells.Count);
		for (int i = 0; i < 17; i++) {
			for (int j = 0; j < 17; j++) {
				string name = cells["[" + i + "," + j + "]"];
				// Rows and columns 0 and 16 must be walls and nothing else may be; the 3 by 3
				// block of cells 7 to 9 is the spawn area.
				Assert.Equal(i == 0 || j == 0 || i == 16 || j == 16, name.StartsWith("Wall"));
				Assert.Equal(i >= 7 && i <= 9 && j >= 7 && j <= 9, name.StartsWith("SpawnPiece"));
			}
		}
		List<GameObject> portals = Play.Portals();
		Assert.Equal(8, portals.Count);
		Assert.All(portals, p => Assert.NotNull(p.GetComponent<PortalController>()));
		Assert.All(portals, p => Assert.NotNull(p.GetComponent<MonsterGenerator>()));
		Assert.Contains("Canvas/Image/Text: x8", Play.log);
		Assert.Contains("LevelCanvas/Image/Text: 1", Play.log);
		// Compared as text to two decimals; x 8 and z 9 lie inside the spawn block.
		Assert.Equal("(8.00, 0.50, 9.00)", Play.player.transform.position.ToString());

		// Level index 1 gives a grid two cells wider each way, ten portals, and a counter reading
		// 2.
		Play.Load("map_ambient", 1);
		Assert.Equal(19 * 19, GameObject.Find("Map").transform.Cast<Transform>().Count());
		Assert.Equal(10, Play.Portals().Count);
		Assert.Contains("LevelCanvas/Image/Text: 2", Play.log);
	}

	[Fact]
	public void EveryGeneratedLevelHoldsAsManyPortalsAsItsCounterShows() {
		// Forty loads alternating levels 0 and 1 each draw a new random map, because useRandomSeed
		// is set.
		for (int load = 0; load < 40; load++) {
			Play.Load("map_ambient", load % 2);
			int portals = GameObject.Find("GameController").GetComponent<MapGenerator>().numPortals;
			Assert.Equal(portals, Play.Portals().Count);
			Assert.Contains("Canvas/Image/Text: x" + portals, Play.log);
		}
	}

	[Fact]
	public void ShotsTakePortalsLifeAndTheLastPortalLoadsTheNextLevel() {
		Play.Load("map_ambient");
		// With no monsters spawning, only the shot touches the portal.
		Play.Calm();
		// The charge runs in real time, so the intensity varies; the life is therefore checked
		// against 3 less that value, to 4 decimals.
		float intensity = Play.Charge(0.3f);
		List<GameObject> portals = Play.Portals();
		PortalController first = portals[0].GetComponent<PortalController>();
		Play.Hit(portals[0]);
		Assert.Equal(3 - intensity, first.life, 4);
		Assert.Contains("Sound: portalHit", Play.log);

		Play.Kill(portals[0]);
		Assert.Contains("Sound: portalDestroy", Play.log);
		Assert.Equal(7, Play.Portals().Count);
		Assert.Contains("Canvas/Image/Text: x7", Play.log);

		// Portal 0 is gone and this loop removes six more, so killing portal 1 is the eighth and
		// last, and the next frame shows x0 and level 2.
		MapGenerator map = GameObject.Find("GameController").GetComponent<MapGenerator>();
		for (int i = 2; i < portals.Count; i++)
			map.destroyPortal();
		Play.Kill(portals[1]);
		Play.Frames(1);
		Assert.Contains("Canvas/Image/Text: x0", Play.log);
		Assert.Contains("LevelCanvas/Image/Text: 2", Play.log);
	}

	[Fact]
	public void EachPortalSpawnsANumberedMonsterNearItThatTargetsThePlayer() {
		Play.Load("map_ambient");
		Play.Frames(1);
		foreach (GameObject portal in Play.Portals()) {
			// The frame after the load has let every portal spawn exactly one monster under its
			// Monsters child.
			Transform monster = portal.transform.FindChild("Monsters").Cast<Transform>().Single();
			Assert.Equal("Skeleton(Clone)1", monster.gameObject.name);
			Vector3 offset = monster.position - portal.transform.position;
			// Only the horizontal offset is measured, so the monster's height doesn't count.
			Assert.True(new Vector3(offset.x, 0, offset.z).magnitude <= portal.GetComponent<MonsterGenerator>().monsterGenRadius * 0.9f);
			Assert.Same(Play.player.transform, monster.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AIMonster>().target);
		}
	}

	[Fact]
	public void EscapeQuits() {
		Play.Load("map_ambient");
		// quit also ends Engine.Run and the host's input loop.
		Play.Frames(1, "Escape");
		Assert.True(Engine.quit);
	}
}
