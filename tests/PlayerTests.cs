/*
 * Drives the player and his enemies: charged shots and their collisions, monster pursuit and
 * attack, essence, pickables and direct attacks. Essence is read through Play.light, the
 * EssenceLight range, and the asserts expect it at twice the essence. So each grant, cost or
 * damage is checked as a change in that number. After Calm no portal spawns monsters, so only the
 * objects a test makes act on the player.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class PlayerTests {
	[Fact]
	public void AChargedShotCostsEssenceAndLeavesForward() {
		Play.Load("map_ambient");
		Play.Calm();
		float intensity = Play.Charge(0.3f);
		Assert.Contains("Sound: chargingShot", Play.log);
		Assert.InRange(intensity, 0.25f, 0.5f);
		// Twice the essence, 10 less 0.3 per unit of intensity; e.g. intensity 0.4 gives 2 × 9.88
		// = 19.76.
		Assert.Equal(2 * (10 - intensity * 0.3f), Play.light, 4);
		GameObject shot = Play.Named("EShot").Single();
		float z = shot.transform.position.z;
		// Holding Fire1 again must not make a second shot or replay the charging sound, while the
		// first shot keeps moving forward.
		Play.Frames(3, "Fire1");
		Assert.True(shot.transform.position.z > z);
		Assert.Single(Play.Named("EShot"));
		Assert.Single(Play.log, "Sound: chargingShot");
	}

	[Fact]
	public void AShotThatMeetsAWallIsDestroyed() {
		Play.Load("map_ambient");
		Play.Calm();
		Play.Charge(0.2f);
		// 240 frames are four seconds of game time for the shot to reach a wall.
		Play.Frames(240);
		Assert.Empty(Play.Named("EShot"));
	}

	[Fact]
	public void AMonsterWalksToThePlayerAttacksAndDiesOfShots() {
		Play.Load("map_ambient");
		Play.Calm();
		float intensity = Play.Charge(0.3f);
		float light = Play.light;
		Transform player = Play.player.transform;
		// The monster is made three units to the player's side; its life is set to 1.5 times the
		// shot intensity, so one hit leaves it alive and a second kills it.
		GameObject monster = Play.Portals()[0].GetComponent<MonsterGenerator>().generateMonster(player.position + new Vector3(3, 0, 0), 0);
		monster.GetComponent<AIMonster>().life = 1.5f * intensity;
		Play.Frames(60);
		Assert.True(Vector3.Distance(player.position, monster.transform.position) < 1);
		// Exactly one attack lands in this second, taking 2.4 off the light.
		Play.Frames(60);
		Assert.Single(Play.log, "Sound: playerHit2");
		Assert.Equal(light - 2 * 1.2f, Play.light, 4);

		// Five units away the monster must stop attacking and follow along z.
		player.position += new Vector3(0, 0, 5);
		Vector3 before = monster.transform.position;
		Play.Frames(10);
		Assert.False(monster.GetComponent<Animator>().GetBool("attacking"));
		Assert.True(monster.transform.position.z > before.z);

		Play.Hit(monster);
		Assert.Contains("Sound: skeletonHit", Play.log);
		Play.Hit(monster);
		Assert.Contains("Sound: skeletonDead", Play.log);
		Assert.DoesNotContain(monster, Engine.Scene());
	}

	[Fact]
	public void EssenceLightsThePlayerUpToItsMaximumAndHisDeathLoadsGameOver() {
		Play.Load("map_ambient");
		EssenceControl essence = Play.player.GetComponent<EssenceControl>();
		// The grant stops at the maximum, shown as a light of 40.
		essence.grant(100);
		Assert.True(essence.isFull());
		Assert.Equal(40, Play.light);
		essence.damage(5);
		Assert.False(essence.isFull());
		Assert.Equal(30, Play.player.transform.FindChild("Spotlight").GetComponent<Light>().range);
		essence.damage(15);
		Assert.Contains("Sound: playerDead", Play.log);
		Assert.True(Play.player.GetComponent<Animator>().GetBool("Dead"));
		// The game-over load runs at the end of this frame.
		Play.Frames(1);
		Assert.Contains("Level loaded: game_over", Play.log);
	}

	[Fact]
	public void APickableNearThePlayerGrantsEssenceOnlyWhenHeIsNotFull() {
		Play.Load("map_ambient");
		Play.Calm();
		EssenceControl essence = Play.player.GetComponent<EssenceControl>();
		essence.damage(5);
		GameObject pickable = Pickable();
		// The pickable half a unit away is taken within two frames: the light rises, its sound
		// plays and it grows until it leaves the scene.
		Play.Frames(2);
		Assert.Equal(20, Play.light);
		Assert.Contains("Sound: pick", Play.log);
		Assert.True(pickable.transform.localScale.x > 1);
		Play.Frames(200);
		Assert.DoesNotContain(pickable, Engine.Scene());

		// A full player leaves the new pickable alone, so there is no second pick sound and its
		// scale stays 1.
		essence.grant(10);
		pickable = Pickable();
		Play.Frames(2);
		Assert.Single(Play.log, "Sound: pick");
		Assert.Equal(1, pickable.transform.localScale.x);
	}

	static GameObject Pickable() {
		GameObject pickable = new GameObject("Pickable");
		pickable.transform.position = Play.player.transform.position + new Vector3(0.5f, 0, 0);
		pickable.AddComponent<AudioSource>().clip = new AudioClip { name = "pick" };
		pickable.AddComponent<Pickable>();
		return pickable;
	}

	[Fact]
	public void TryAttackDamagesThePlayerOnlyWithinTheDistance() {
		Play.Load("map_ambient");
		Play.Calm();
		GameObject attacker = new GameObject("Attacker");
		attacker.transform.position = Play.player.transform.position + new Vector3(3, 0, 0);
		CombatController combat = attacker.AddComponent<CombatController>();
		// This frame lets the attacker's Start run before tryAttack is called.
		Play.Frames(1);
		// The player is 3 units away, so a reach of 2 misses while a reach of 3 hits; damage 4
		// costs 8 of light.
		combat.tryAttack(attacker.transform, Play.player.transform, 2, 4);
		Assert.Equal(20, Play.light);
		combat.tryAttack(attacker.transform, Play.player.transform, 3, 4);
		Assert.Equal(12, Play.light);
	}
}
