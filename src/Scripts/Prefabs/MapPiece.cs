using UnityEngine;

public class MapPiece 
{
	/// <summary>
	/// Counts light sources. A piece is dark only while this is zero.
	/// </summary>
	private int m_lightReferences;
	private bool m_changeable;
	private GameObject m_thePiece;
	private bool m_portal;
	private float m_portalLife;

	// The constructor
	public MapPiece(GameObject obj, bool changeable=true, bool portal = false)
	{
		this.m_lightReferences = 0;
		this.m_changeable = changeable;
		this.m_thePiece = obj;
		this.m_portal = portal;
		this.m_portalLife = 0f;

		if (portal) {
			this.setPortalCollider();
		}
	}

	// Destructor
	~MapPiece() {
		// Only drops the reference and never destroys the GameObject.
		this.destroy ();
	}

	void setPortalCollider() {
	}

	public void setPortalLife(float l) {
		this.m_portalLife = l;
	}

	// destroy the MapPiece
	public void destroy() {
		this.m_thePiece = null; 
	}
	
	// adds a light source from this piece
	public void addLightSource() {
		this.m_lightReferences++;
	}
	
	// decrement the number of lights
	public void removeLightSource() {
		this.m_lightReferences--;
	}
	
	// return if this piece is dark (not ready to be changed)
	public bool isDark() {
		return this.m_lightReferences == 0;
	}
	
	// return if this piece is ready to be changed
	public bool isReadyToChange() {
		// Border, start and portal pieces are built with changeable false.
		return this.isDark () && this.m_changeable;
	}
	
	// return the GameObject
	public GameObject getObject() {
		return this.m_thePiece;
	}

	public void OnTriggerEnter(Collider other_col) {
	}
}
