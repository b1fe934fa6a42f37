using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public string nextLevel="map_ambient";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// GetButton is true on every frame the button is held.
		if (Input.GetButton("Fire1")) {
			loadLevel();
		}
	}

	public void loadLevel() {
		Debug.Log ("Loading...");
		Application.LoadLevel (nextLevel);
	}
}
