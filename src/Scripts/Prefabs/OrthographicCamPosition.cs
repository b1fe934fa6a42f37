using UnityEngine;

public class OrthographicCamPosition : MonoBehaviour {

	public Transform m_Target;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		Camera.main.transform.position = m_Target.position;
		// This moves back 10 units along the camera's own forward axis.
		Camera.main.transform.Translate (new Vector3(0,0,-10));
	}
}
