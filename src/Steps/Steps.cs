using UnityEngine;

public class Steps : MonoBehaviour {

	// Array of sound clips
	public AudioClip[] steps;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Method to play clips
	public void playStep() {
		// The int Range leaves out the maximum, so r is always a valid index.
		int r = UnityEngine.Random.Range(0,steps.Length);
		AudioSource.PlayClipAtPoint(this.steps[r],this.transform.position,0.15f);
	}
}
