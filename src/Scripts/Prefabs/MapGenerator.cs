/*
 * Builds a tile grid for the current level. Awake raises the shared level counter and derives
 * size, portal count, portal range and seed. Start measures one tile, fills the grid and shifts
 * the player toward its centre. GeneratePieceMap walls the border, fills the interior at random,
 * fixes a starting block at the centre, then places portal tiles carrying PortalController and
 * MonsterGenerator. Each destroyed portal calls destroyPortal, which updates the counter text and
 * loads map_ambient when none remain.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MapGenerator : MonoBehaviour {

	public int mapwidth;
	public int mapheight;
	
	public GameObject mainCharacter;
	public GameObject initialPiece;
	public GameObject portalPiece;
	public GameObject closingPiece; // Piece to fill the map limits (used for dynamic change)
	public GameObject[] pieceArray; 
	public GameObject[] monsterArray;

	public int numPortals;
	public int portalRange;
	
	public string seed;
	public bool useRandomSeed;
	
	Vector3 pieceSize = new Vector3(1,1,1);
	
	System.Random pseudoRandom;
	
	GameObject mapParent;
	
	MapPiece[,] map;
	
	Transform parent;

	private int m_portals;

	private int m_level;

	private Text m_UIText;

	private Text m_levelText;

	// Use this for initialization
	void Start () {

		this.mapParent = new GameObject ("Map");
		this.mapParent.transform.SetParent (this.transform);

		this.map = new MapPiece[this.mapwidth, this.mapheight];
		
		SetPieceSize(); // set the pieceMatrix a min/max in function to the size of one piece


		this.GeneratePieceMap(); // generate the aleatory map

		this.m_portals = this.numPortals; // set the number of initial portals
		
		this.m_UIText = GameObject.Find ("Canvas").transform.FindChild ("Image").transform.FindChild("Text").GetComponent<Text> (); // text with the count of portals
		this.m_levelText= GameObject.Find ("LevelCanvas").transform.FindChild ("Image").transform.FindChild("Text").GetComponent<Text> (); // text with the level number
		

		this.updateUIText ();

		this.translateObjectToMapLocation(this.mainCharacter,this.mapwidth/2,this.mapheight/2);
	}

	public void destroyPortal() {
		this.m_portals--;
		this.updateUIText ();


		if (this.m_portals < 1) {
			Application.LoadLevel("map_ambient");
		}


	}

	// update the image text (the count of portals to destroy)
	private void updateUIText() {
		this.m_UIText.text = "x"+this.m_portals;
		this.m_levelText.text = ""+this.m_level;
	}


	private void Awake() {
		// Pre-increment, so the first map after GameInit resets the counter is level 1 and each
		// later Awake raises it.
		this.m_level =  ++ApplicationModel.currentLevel;

		this.mapwidth = 13 + this.m_level*2;
		this.mapheight = 13 + this.m_level*2;
		this.numPortals = 6 + this.m_level*2;
		// Computed before the border is added: at level 1 the width is 15, so the range is 15/2 -
		// 3 = 4, and the grid then becomes 17 by 17.
		this.portalRange = this.mapwidth / 2 - 3;

		this.parent = GetComponentInParent<Transform> ();
		this.mapwidth += 2;
		this.mapheight += 2;

		if (useRandomSeed) {
			DateTime d = DateTime.UtcNow;
			seed = d.Hour.ToString() + d.Minute.ToString() + d.Second.ToString () + d.Millisecond.ToString();
		}
		
		this.pseudoRandom = new System.Random (seed.GetHashCode());

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))
			Application. Quit();
	}

	void SetPieceSize()
	{
		if (pieceArray.Length > 0) {
			// Spawned far below the map only to read its collider size; the copy is destroyed once
			// measured.
			GameObject testPiece = Instantiate(pieceArray[0],new Vector3(0,-100,0),Quaternion.identity);
			
			BoxCollider box = testPiece.GetComponent<BoxCollider> ();
			box.enabled=true;
			
			pieceSize = new Vector3(box.bounds.size.x,1,box.bounds.size.z);

			
			Destroy(testPiece);
		}
	}
	
	void setMapPiece(int i, int j, GameObject piece, bool changeable = true, bool portal = false ) {
		Vector3 pos = new Vector3 (pieceSize.x*i,0.5f,pieceSize.z*j);
		
		GameObject my_piece = Instantiate(piece,pos,Quaternion.identity);
		
		BoxCollider box = my_piece.GetComponent<BoxCollider> ();
		
		my_piece.name = my_piece.name+" ["+i+","+j+"]";
		my_piece.transform.SetParent (this.mapParent.transform);
		
		if (map[i,j] != null) {
			Destroy(map[i,j].getObject());

			// garbage collector
			map[i,j] = null;
		}
		
		map [i,j] = new MapPiece (my_piece, changeable, portal);
		
		box.enabled=false;

		if (portal) {
			// Spawn radius is the distance to the nearer low edge, e.g. a portal at (2,5) spawns
			// monsters within 2 tile widths.
			int nearestSize = i < j? i : j;
			my_piece.AddComponent<PortalController>();
			my_piece.AddComponent<MonsterGenerator>();
			MonsterGenerator monGen = my_piece.GetComponent<MonsterGenerator>();
			monGen.meanSpanTimeSecs = 20.0f;
			monGen.stdDevSpanTimeSecs = 7.5f;
			monGen.monsterGenHeight = 3.0f;
			monGen.monsterGenRadius = this.pieceSize.x * nearestSize;
			monGen.monsterArray= monsterArray;
		}
	}

	void translateObjectToMapLocation(GameObject obj, float i, float j) {
		// Moves the object by this offset relative to its current transform, with z using j+1; on
		// a 17-wide map Start passes (8,8), giving 8 tile widths in x and 9 tile depths in z.
		obj.transform.Translate (
			pieceSize.x*i,
			0.5f,
			pieceSize.z*(j+1));
	}
	
	void GeneratePieceMap()
	{
		int index;
	    int n = this.pieceArray.Length;

		for (int i = 0; i < mapwidth; i++) {
			this.setMapPiece(i,0,this.closingPiece,false,false);
			this.setMapPiece(i,this.mapheight-1,this.closingPiece,false,false);
		}

		for (int j = 0; j < mapheight; j++) {
			this.setMapPiece(0,j,this.closingPiece,false,false);
			this.setMapPiece(this.mapwidth-1,j,this.closingPiece,false,false);
		}

		for (int i = 1; i < mapwidth-1; i++) {
			for (int j = 1; j < mapheight-1; j++)
			{
				index = this.pseudoRandom.Next(0,n);
				GameObject piece = this.pieceArray[index];

				this.setMapPiece (i,j,piece);
			}
		}

		// re-set nearest initial box
		int ini = this.mapwidth / 2;
		int inj = this.mapheight / 2;
		int sizei=1;
		int sizej=1;

		// The starting block is 3 by 3 once a side reaches 7, shifted down one so it centres on
		// the middle cell, e.g. cells 7 to 9 on a 17-wide map.
		if (this.mapwidth > 3) {
			if (this.mapwidth < 7)
				sizei=2;
			else {
				sizei=3;
				ini--;
			}
		}

		if (this.mapheight > 3) {
			if (this.mapheight < 7)
				sizej=2;
			else {
				sizej=3;
				inj--;
			}
		}
		
		for (int i = 0; i < sizei; i++) {
			for (int j=0; j < sizej; j++) {
				this.setMapPiece (ini+i, inj+j, this.initialPiece,false);
			}
		}


		// Set Portals
		for (int i = 0; i < this.numPortals; i++) {
			// One coordinate is drawn from 1..portalRange and a coin flip makes it the column or
			// the row, so portals sit within portalRange of the low-x or low-z edge.
			ini = pseudoRandom.Next (1, this.portalRange+1);
			if (pseudoRandom.Next (10)<5) {
				inj = ini;
				ini = pseudoRandom.Next (1, this.mapwidth-1);
			} else {
				inj = pseudoRandom.Next (1, this.mapheight-1);
			}
			if (this.map [ini, inj].isReadyToChange ()) {
				setMapPiece (ini, inj, portalPiece, false, true);
			} else {
				// A cell that is not changeable or not dark repeats this iteration, so the loop
				// ends only after numPortals portals are placed.
				i--;
			}
		}
	}
}
