/*
 * Tries the small components in one map scene, each by its visible effect: the camera's offset, a
 * follower, material scrolling, a child switched back on, footsteps, and the sound manager's loop
 * and stop.
 */
using UnityEngine;
using Xunit;

public class PartsTests {
	[Fact]
	public void SmallPartsDoTheirJobs() {
		Play.Load("map_ambient");
		Play.Calm();
		Vector3 player = Play.player.transform.position;
		// The camera sits 10 units behind the player on z.
		Assert.Equal((player + new Vector3(0, 0, -10)).ToString(), Camera.main.transform.position.ToString());

		GameObject follower = new GameObject("Follower");
		follower.AddComponent<FollowObject>().m_Target = Play.player.transform;
		GameObject portal = new GameObject("Lit");
		portal.AddComponent<Renderer>();
		MatOffsetAnimator scroll = portal.AddComponent<MatOffsetAnimator>();
		// 130 frames of 1/60 s give about 2.17 s of game time for the follower to settle and the
		// offset to move.
		Play.Frames(130);
		Assert.Equal((player + new Vector3(0, 2, 0)).ToString(), follower.transform.position.ToString());
		Assert.True(scroll.scrollSpeed < 0);
		Assert.InRange(portal.GetComponent<Renderer>().material.mainTextureOffset[0], 0.18f, 0.21f);

		GameObject lamp = new GameObject("Lamp");
		GameObject bulb = new GameObject("Bulb");
		bulb.transform.SetParent(lamp.transform);
		// Deactivating and reactivating the lamp must bring its inactive bulb back on.
		lamp.AddComponent<ActiveSelf>();
		bulb.SetActive(false);
		lamp.SetActive(false);
		lamp.SetActive(true);
		Assert.True(bulb.activeSelf);

		Steps steps = lamp.AddComponent<Steps>();
		steps.steps = new[] { new AudioClip { name = "step" } };
		steps.playStep();
		Assert.Contains("Sound: step at (0.00, 0.00, 0.00)", Play.log);

		FXSounds sounds = GameObject.Find("SoundManager").GetComponent<FXSounds>();
		sounds.playLoop(sounds.portalHit);
		// The clip's name is the field's name, as set by the map builder.
		Assert.Contains("Sound: portalHit (loop)", Play.log);
		sounds.stop();
		Assert.Contains("Sound stopped", Play.log);
	}
}
