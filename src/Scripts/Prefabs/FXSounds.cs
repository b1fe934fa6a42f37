/*
 * Plays sound effects through the AudioSource on this object; other scripts find it by the
 * SoundManager name and pass one of its public clips to play.
 */
using UnityEngine;

[RequireComponent(typeof (AudioSource))]
public class FXSounds : MonoBehaviour {

	public AudioClip portalHit;
	public AudioClip portalDestroy;
	public AudioClip skeletonHit;
	public AudioClip skeletonDead;

	public AudioClip chargingShot;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip playerHit3;
	public AudioClip playerDead;

	private AudioSource m_audios;

	// Use this for initialization
	void Start () {
		this.m_audios = GetComponent<AudioSource> ();
	}

	public void play(AudioClip clip,float vol=1.0f) {
		this.m_audios.PlayOneShot (clip, vol);
	}

	public void playLoop(AudioClip clip,float vol=1.0f) {
		this.m_audios.loop = true;
		this.m_audios.PlayOneShot (clip, vol);
	}

	public void stop() {
		// Stops the whole source, which PlayerController calls when a charge ends.
		this.m_audios.Stop ();
	}
}
