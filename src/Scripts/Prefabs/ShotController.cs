/*
 * Carries a shot's damage intensity and destroys the shot when it hits anything whose name starts
 * with Wall.
 */
using UnityEngine;

public class ShotController : MonoBehaviour {

	public float intensity=1f;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name.StartsWith ("Wall")) {
			Destroy(this.gameObject);
		}

	}
}
