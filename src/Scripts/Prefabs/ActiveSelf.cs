/*
 * Caches all Transforms under this object, itself included, in Awake and reactivates each one
 * whenever the component is enabled.
 */
using UnityEngine;

public class ActiveSelf : MonoBehaviour {

	private Transform[] childs;

	// Use this for initialization
	void Awake () {
		this.childs= this.GetComponentsInChildren<Transform> ();
	}

	void OnEnable() {
		for (int i = 0; i < this.childs.Length; i++) {
			this.childs[i].gameObject.SetActive(true);
		}

		print (this.childs.Length+"@@@@@@@");
	}
	
}
