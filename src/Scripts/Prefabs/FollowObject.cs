using UnityEngine;

public class FollowObject : MonoBehaviour {
	
	public Transform m_Target;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = m_Target.position;
		// This moves 2 units along the object's own up axis after copying the position.
		transform.Translate (new Vector3(0,2,0));
	}
}
