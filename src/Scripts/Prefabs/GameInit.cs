using UnityEngine;

public class GameInit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Reset to 0 so the first map's Awake makes it level 1.
		ApplicationModel.currentLevel = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
