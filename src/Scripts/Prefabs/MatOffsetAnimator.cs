/*
 * Scrolls the material's main texture diagonally each physics step, reversing direction whenever
 * on is set and the horizontal offset reaches ±0.2, so the texture swings back and forth.
 */
using UnityEngine;

public class MatOffsetAnimator : MonoBehaviour
{
	private float offset = 0;
	public float scrollSpeed = 0.1f;
	public bool on = true;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		float off = this.GetComponent<Renderer>().material.mainTextureOffset[0];
		if (on) {
			if (off >= 0.2 || off <= -0.2)
				this.scrollSpeed = -this.scrollSpeed;
		}
		offset += Time.deltaTime * this.scrollSpeed;
		
		this.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset,offset);
	
	}
	void Update () {

	}
}
