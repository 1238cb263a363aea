/*
 * Builds a three-storey grid level at start-up and keeps four players in play by respawning them.
 * Start fills three integer grids in a fixed order: rooms are carved, spawn cells are scattered
 * and joined by corridors, stairs are cut between storeys and clutter is dropped. Only then are
 * floors, ceilings, walls and posts instantiated from the final grids, followed by a flag if one
 * is assigned. Every step shares the same cell codes: 0 solid, 1 open, 2 spawn, 3 stair foot, 4
 * opening in the storey above a stair. Grid cell (i, j) becomes a 10-unit square at x = (i -
 * XMiddle) * 10 and z = (j - YMiddle) * 10, and storeys are 7.5 units apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class MazeGeneration : MonoBehaviour {
	
	
	
	/// <summary>
	/// Half of XWidth with int division, used as the grid's origin offset; XWidth 10 gives 5, so
	/// columns 0 to 9 map to x from -50 to +40 before the in-cell offset.
	/// </summary>
	private int XMiddle;
	private int YMiddle;
	
	public GameObject Wallpiece;
	public GameObject PostPiece;
	public GameObject FloorPiece;
	public GameObject StairPiece;
	
	public GameObject RandomObjectA;
	public GameObject RandomObjectB;
	
	public GameObject Flag;
	
	/// <summary>
	/// Grid size in cells per storey; Start reads it once to size all three grids.
	/// </summary>
	public int XWidth = 10;
	public int YWidth = 10;
	
	/// <summary>
	/// CarveRoom runs this many times, and each call carves one rectangle per storey.
	/// </summary>
	public int NumberOfRooms = 10;
	/// <summary>
	/// Both are passed to int Random.Range, which leaves out the upper bound, so the defaults give
	/// side lengths of 1 to 4.
	/// </summary>
	public int RoomMinSize = 1;
	public int RoomMaxSize = 5;
	/// <summary>
	/// Each PlaceStairs call adds one stair from storey 1 to 2 and one from 2 to 3.
	/// </summary>
	public int NumberOfStairs = 5;
	/// <summary>
	/// Each PlaceTrash call adds six objects, two per storey, so the default 100 gives 600.
	/// </summary>
	public int TrashCount = 100;
	/// <summary>
	/// Unit scale given to every spawned piece, and multiplied for the random clutter sizes.
	/// </summary>
	private Vector3 ONE;
	
	/// <summary>
	/// Loop counter shared by Start's loops; each loop needs it at 0, which is why Start resets it
	/// in between.
	/// </summary>
	private int Counter;
	
	
	//Side of a cell a wall piece is placed on
	private enum WallSide {
		/// <summary>
		/// North is +z and East is +x, going by the offsets InstantiateWall applies.
		/// </summary>
		North,
		South,
		East,
		West
	}
	
	/// <summary>
	/// Cell codes for storey 1, indexed [x, y]; FloorB and FloorC hold storeys 2 and 3 with the
	/// same codes.
	/// </summary>
	private int[,] FloorA;
	private int[,] FloorB;
	private int[,] FloorC;
	
	/// <summary>
	/// Grid coordinates of the current storey's spawns only; PlaceSpawns clears it after each
	/// TestConnections call.
	/// </summary>
	private List<Vector3> SpawnLocations;
	/// <summary>
	/// World positions of the spawns on all storeys, 48 after PlaceSpawns, which RandomSpawnPoint
	/// draws from.
	/// </summary>
	private List<Vector3> AllSpawns;
	
	public GameObject PlayerOnePrefab;
	public GameObject PlayerTwoPrefab;
	public GameObject PlayerThreePrefab;
	public GameObject PlayerFourPrefab;
	
	
	
	/// <summary>
	/// Live instances; Unity reports a destroyed object as equal to null, so Update replaces any
	/// player that has been destroyed.
	/// </summary>
	private GameObject PlayerOne;
	private GameObject PlayerTwo;
	private GameObject PlayerThree;
	private GameObject PlayerFour;
	
	// Use this for initialization
	void Start () {
		// All three grids have one size, and every later step indexes them with the same i, j.
		FloorA = new int[XWidth,YWidth];
		FloorB = new int[XWidth,YWidth];
		FloorC = new int[XWidth,YWidth];
		
		ONE = new Vector3(1,1,1);
		
		SpawnLocations = new List <Vector3>();
		AllSpawns = new List <Vector3>();
		
		
		for(int i = 0; i < XWidth; i++)
		{
			for(int j = 0; j < YWidth; j++)
			{
				FloorA[i,j] = 0;	
				FloorB[i,j] = 0;
				FloorC[i,j] = 0;
				
			}
		}
		
		
		XMiddle = XWidth/2;
		YMiddle = YWidth/2;
		
		//Runs x times to carve x amount of rooms
		while(Counter < NumberOfRooms)
		{
			CarveRoom ();
			Counter++;
		}
		Counter = 0;
		
		
		//places spawns on each floor
		//this function also handles connecting them with a soft path
		PlaceSpawns();
		
		
		//stairs between floors
		//1,2,3  2,3
		while(Counter < NumberOfStairs)
		{
			// Must follow PlaceSpawns: stairs need cells that are 1 on two storeys, and the
			// corridors create many such cells.
			PlaceStairs ();
			Counter++;
		}
		Counter = 0;
		
		
		//used to place our random objects wtih colliders
		//random within a random object considered a style choice
		while(Counter < TrashCount)
		{
			// Runs after the stairs, so clutter, which needs code 1, never lands on a stair foot
			// or opening.
			PlaceTrash ();
			Counter++;
		}
		
		//sets up walls and floor once everything is completed
		PlaceWalls();
		// Picks only code 1 cells, so it also avoids stairs and openings.
		PlaceFlag();
		
	} //End Start Function
	
	/// <summary>
	/// Runs every frame; a player whose reference is null is created from its prefab at a random
	/// spawn, both on the first frame and after it is destroyed.
	/// </summary>
	void Update()
	{
		//using update function in order to respawn all 4 players in case they fall or get stuck
		
		if(PlayerOne == null){
			PlayerOne = Instantiate (PlayerOnePrefab) as GameObject;
			PlayerOne.transform.position = RandomSpawnPoint ();
		}
		if(PlayerTwo == null){
			PlayerTwo = Instantiate (PlayerTwoPrefab) as GameObject;
			PlayerTwo.transform.position = RandomSpawnPoint ();	
		}
		if(PlayerThree == null){
			PlayerThree = Instantiate (PlayerThreePrefab) as GameObject;
			PlayerThree.transform.position = RandomSpawnPoint ();	
		}
		if(PlayerFour == null){
			PlayerFour = Instantiate (PlayerFourPrefab) as GameObject;
			PlayerFour.transform.position = RandomSpawnPoint ();	
		}
		
	}
	
	
	//iterates through the whole array and
	//finds the stopping points where wall pieces are supposed to be made 
	//also can detect if walls need to be made for
	//floor transitions
	void PlaceWalls()
	{
		for(int i = 0; i < XWidth; i++)
		{
			for(int j = 0; j < YWidth; j++)
			{
				
				//if there is a value in the array where we could place a floor instatiate the floor prefab in that position
				if(FloorA[i,j] >= 1 && FloorA[i,j] <= 4)
				{
					// Code 4 marks the opening above a stair, so no floor is laid there.
					if(FloorA[i,j] != 4)
					{
						GameObject clone = Instantiate (FloorPiece) as GameObject;
						clone.transform.localScale = ONE;
						clone.transform.position = new Vector3((i-XMiddle)*10 + 4.5f,-.1f,(j-YMiddle)*10 + 4.5f);
						clone.renderer.material.color = new Color(.5f,.5f,0);
					}
					
					// Ceiling at storey 2's floor height, only where storey 2 is 0. If storey 2 is
					// 1, 2 or 3, its own pass lays the piece; if it is 4, nothing is laid, which
					// leaves the hole the stair rises through.
					if(FloorB[i,j] == 0)
					{
						GameObject clone = Instantiate (FloorPiece) as GameObject;
						clone.transform.localScale = ONE;
						clone.transform.position = new Vector3((i-XMiddle)*10 + 4.5f,7.4f,(j-YMiddle)*10 + 4.5f);
						clone.renderer.material.color = new Color(0,.5f,.5f);
					}
					
					//instantiates walsl for each checked position
					//goes through and tests whether values exist in the 4 different values
					//and if the value exists it will place a wall prefab in the position or rotation or this array floor
					
					//using walls functions and posts functions
					//referencing posts due to how we need to create an even looking structure
					if(i-1 < 0)
					{
						// Reached for cells on the west edge; the bounds test comes first so the
						// else-if below never reads index -1.
						InstantiateWall(i,j,WallSide.West, 1);
						// Each wall adds a post at one of its two ends, at a cell corner: west
						// takes (i, j+1), east (i+1, j), south (i, j) and north (i+1, j+1).
						InstantiatePost(i ,j + 1, 1);
					}
					else if(FloorA[i-1,j] == 0)
					{
						// Neighbour codes 1 to 4 count as open, so only a 0 neighbour gets a wall.
						InstantiateWall(i,j,WallSide.West, 1);
						InstantiatePost (i ,j + 1, 1);
					}
					if(i+1 > XWidth - 1)
					{
						InstantiateWall(i,j,WallSide.East, 1);
						InstantiatePost (i + 1,j, 1);
					}
					else if(FloorA[i+1,j] == 0)
					{
						InstantiateWall(i,j,WallSide.East, 1);
						InstantiatePost (i + 1,j, 1);
					}
					if(j-1 < 0)
					{
						InstantiateWall(i,j,WallSide.South, 1);
						InstantiatePost (i,j, 1);
					}
					else if(FloorA[i,j-1] == 0)
					{
						InstantiateWall(i,j,WallSide.South, 1);
						InstantiatePost (i,j, 1);
					}
					if(j+1 > YWidth - 1)
					{
						InstantiateWall(i,j,WallSide.North, 1);
						InstantiatePost (i+1,j+1, 1);
					}
					else if(FloorA[i,j+1] == 0)
					{
						InstantiateWall(i,j,WallSide.North, 1);
						InstantiatePost (i+1,j+1, 1);
					}
				}
				//instantiates with same logic of above with stairs 
				if(FloorA[i,j] == 3)
				{
					// Stair foot on storey 1; it rises to the code 4 opening that PlaceStairs put
					// in FloorB at the same cell.
					InstantiateStair(i,j, 1);
				}
				
				
				if(FloorB[i,j] >= 1 && FloorB[i,j] <= 4)
				{
					if(FloorB[i,j] != 4)
					{
						GameObject clone = Instantiate (FloorPiece) as GameObject;
						clone.transform.localScale = ONE;
						clone.transform.position = new Vector3((i-XMiddle)*10 + 4.5f,7.4f,(j-YMiddle)*10 + 4.5f);
						clone.renderer.material.color = new Color(0,.5f,.5f);
					}
					
					// Ceiling of storey 2 at storey 3's floor height, under the same rule as for
					// storey 1.
					if(FloorC[i,j] == 0)
					{
						GameObject clone = Instantiate (FloorPiece) as GameObject;
						clone.transform.localScale = ONE;
						clone.transform.position = new Vector3((i-XMiddle)*10 + 4.5f,15 - .1f,(j-YMiddle)*10 + 4.5f);
						clone.renderer.material.color = new Color(.5f,0,.5f);
					}
					
					
					if(i-1 < 0)
					{
						InstantiateWall(i,j,WallSide.West,2);
						InstantiatePost(i ,j + 1, 2);
					}
					else if(FloorB[i-1,j] == 0)
					{
						InstantiateWall(i,j,WallSide.West, 2);
						InstantiatePost(i ,j + 1, 2);
					}
					if(i+1 > XWidth - 1)
					{
						InstantiateWall(i,j,WallSide.East, 2);
						InstantiatePost (i + 1,j, 2);
					}
					else if(FloorB[i+1,j] == 0)
					{
						InstantiateWall(i,j,WallSide.East, 2);
						InstantiatePost (i + 1,j, 2);
					}
					if(j-1 < 0)
					{
						InstantiateWall(i,j,WallSide.South,2);
						InstantiatePost (i,j, 2);
					}
					else if(FloorB[i,j-1] == 0)
					{
						InstantiateWall(i,j,WallSide.South, 2);
						InstantiatePost (i,j, 2);
					}
					if(j+1 > YWidth - 1)
					{
						InstantiateWall(i,j,WallSide.North, 2);
						InstantiatePost (i+1,j+1, 2);
					}
					else if(FloorB[i,j+1] == 0)
					{
						InstantiateWall(i,j,WallSide.North, 2);
						InstantiatePost (i+1,j+1, 2);
					}
				}
				if(FloorB[i,j] == 3)
				{
					InstantiateStair(i,j, 2);
				}
				
				
				
				if(FloorC[i,j] >= 1 && FloorC[i,j] <= 4)
				{
					if(FloorC[i,j] != 4)
					{
						GameObject clone = Instantiate (FloorPiece) as GameObject;
						clone.transform.localScale = ONE;
						clone.transform.position = new Vector3((i-XMiddle)*10 + 4.5f,15 - .1f,(j-YMiddle)*10 + 4.5f);
						clone.renderer.material.color = new Color(.5f,0,.5f);
					}
					
					// Storey 3 has no storey above it, so every non-zero cell gets a roof at 22.4.
					GameObject clone1 = Instantiate (FloorPiece) as GameObject;
					clone1.transform.localScale = ONE;
					clone1.transform.position = new Vector3((i-XMiddle)*10 + 4.5f,22.4f,(j-YMiddle)*10 + 4.5f);
					clone1.renderer.material.color = new Color(.75f,.75f,.75f);
					
					if(i-1 < 0)
					{
						InstantiateWall(i,j,WallSide.West, 3);
						InstantiatePost(i ,j + 1, 3);
					}
					else if(FloorC[i-1,j] == 0)
					{
						InstantiateWall(i,j,WallSide.West, 3);
						InstantiatePost(i ,j + 1, 3);
					}
					if(i+1 > XWidth - 1)
					{
						InstantiateWall(i,j,WallSide.East, 3);
						InstantiatePost (i + 1,j, 3);
					}
					else if(FloorC[i+1,j] == 0)
					{
						InstantiateWall(i,j,WallSide.East, 3);
						InstantiatePost (i + 1,j, 3);
					}
					if(j-1 < 0)
					{
						InstantiateWall(i,j,WallSide.South, 3);
						InstantiatePost (i,j, 3);
					}
					else if(FloorC[i,j-1] == 0)
					{
						InstantiateWall(i,j,WallSide.South, 3);
						InstantiatePost (i,j, 3);
					}
					if(j+1 > YWidth - 1)
					{
						InstantiateWall(i,j,WallSide.North, 3);
						InstantiatePost (i+1,j+1, 3);
					}
					else if(FloorC[i,j+1] == 0)
					{
						InstantiateWall(i,j,WallSide.North, 3);
						InstantiatePost (i+1,j+1, 3);
					}
					
				}
			}
		}
	}
	
	
	//places trash randomly on floors with trash counter
	void PlaceTrash()
	{
		// Cells are drawn until one holds exactly 1, which skips spawns, stairs and openings; each
		// loop needs at least one code 1 cell on its storey to finish.
		bool valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
			
			randX = Random.Range(0,XWidth);
			randY = Random.Range(0,YWidth);
			
			if(FloorA[randX,randY] == 1)
			{
				valid = true;
				
				GameObject clone = Instantiate(RandomObjectA) as GameObject;
				// Cell centre plus up to 3 units of jitter each way, so the object stays 2 to 8
				// units in from the cell's low corner.
				clone.transform.position = new Vector3((randX - XMiddle)*10 + 5 + Random.Range(-3f,3f),2,(randY - YMiddle)*10 + 5  + Random.Range(-3f,3f));
				// Int Random.Range(3,7) gives a scale of 3 to 6; only RandomObjectA is resized.
				clone.transform.localScale = ONE * Random.Range(3,7);
				clone.transform.Rotate (0,Random.Range(0f,360f),0);
			}
			
		}
		
		valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
			
			randX = Random.Range(0,XWidth);
			randY = Random.Range(0,YWidth);
			
			if(FloorA[randX,randY] == 1)
			{
				valid = true;
				
				GameObject clone = Instantiate(RandomObjectB) as GameObject;
				clone.transform.position = new Vector3((randX - XMiddle)*10 + 5 + Random.Range(-3f,3f),2,(randY - YMiddle)*10 + 5 + Random.Range(-3f,3f));
				clone.transform.Rotate (0,Random.Range(0f,360f),0);
			}
			
		}
		
		valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
			
			randX = Random.Range(0,XWidth);
			randY = Random.Range(0,YWidth);
			
			if(FloorB[randX,randY] == 1)
			{
				valid = true;
				
				GameObject clone = Instantiate(RandomObjectA) as GameObject;
				// 9.5 is 2 plus one 7.5 storey, and 17 plays the same role for storey 3.
				clone.transform.position = new Vector3((randX - XMiddle)*10 + 5 + Random.Range(-3f,3f),9.5f,(randY - YMiddle)*10 + 5 + Random.Range(-3f,3f));
				clone.transform.localScale = ONE * Random.Range(3,7);
				clone.transform.Rotate (0,Random.Range(0f,360f),0);
			}
			
		}
		
		valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
			
			randX = Random.Range(0,XWidth);
			randY = Random.Range(0,YWidth);
			
			if(FloorB[randX,randY] == 1)
			{
				valid = true;
				
				GameObject clone = Instantiate(RandomObjectB) as GameObject;
				clone.transform.position = new Vector3((randX - XMiddle)*10 + 5 + Random.Range(-3f,3f),9.5f,(randY - YMiddle)*10 + 5 + Random.Range(-3f,3f));
				clone.transform.Rotate (0,Random.Range(0f,360f),0);
			}
			
		}
		
		valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
			
			randX = Random.Range(0,XWidth);
			randY = Random.Range(0,YWidth);
			
			if(FloorC[randX,randY] == 1)
			{
				valid = true;
				
				GameObject clone = Instantiate(RandomObjectA) as GameObject;
				clone.transform.position = new Vector3((randX - XMiddle)*10 + 5 + Random.Range(-3f,3f),17,(randY - YMiddle)*10 + 5 + Random.Range(-3f,3f));
				clone.transform.localScale = ONE * Random.Range(3,7);
				clone.transform.Rotate (0,Random.Range(0f,360f),0);
			}
			
		}
		
		valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
			
			randX = Random.Range(0,XWidth);
			randY = Random.Range(0,YWidth);
			
			if(FloorC[randX,randY] == 1)
			{
				valid = true;
				
				GameObject clone = Instantiate(RandomObjectB) as GameObject;
				clone.transform.position = new Vector3((randX - XMiddle)*10 + 5 + Random.Range(-3f,3f),17,(randY - YMiddle)*10 + 5 + Random.Range(-3f,3f));
				clone.transform.Rotate (0,Random.Range(0f,360f),0);
			}
			
		}
		
	}
	
	/// <summary>
	/// Places one flag, tagged "Flag", on a random code 1 cell of a random storey, redrawing cell
	/// and storey together until they match; does nothing when Flag is unset.
	/// </summary>
	void PlaceFlag()
	{
		if(Flag != null)
		{
			bool valid = false;
		
			while(valid == false)
			{
				int randX = 0;
				int randY = 0;
			
				randX = Random.Range(0,XWidth);
				randY = Random.Range(0,YWidth);
			
			// With int arguments the top is left out, so Random.Range(0,3) picks one of the three storeys.
			switch(Random.Range(0,3))
			{
			case 0:
				if(FloorA[randX,randY] == 1)
				{
					valid = true;
				
					GameObject clone = Instantiate(Flag) as GameObject;
					// Flag heights of 4.5, 12 and 19.5 are 7.5 apart, one per storey.
					clone.transform.position = new Vector3((randX - XMiddle)*10 + 5,4.5f,(randY - YMiddle)*10 + 5);
					clone.transform.Rotate (0,Random.Range(0f,360f),0);
					clone.tag = "Flag";
				}
					break;
			case 1:
					if(FloorB[randX,randY] == 1)
				{
					valid = true;
				
					GameObject clone = Instantiate(Flag) as GameObject;
					clone.transform.position = new Vector3((randX - XMiddle)*10 + 5,12,(randY - YMiddle)*10 + 5);
					clone.transform.Rotate (0,Random.Range(0f,360f),0);
					clone.tag = "Flag";
				}
					break;
			case 2:
					if(FloorC[randX,randY] == 1)
				{
					valid = true;
				
					GameObject clone = Instantiate(Flag) as GameObject;
					clone.transform.position = new Vector3((randX - XMiddle)*10 + 5,19.5f,(randY - YMiddle)*10 + 5);
					clone.transform.Rotate (0,Random.Range(0f,360f),0);
					clone.tag = "Flag";
				}
					break;
			}
			}
		}
		
	}
	
	
	//our instiantion functions (posts, stairs, walls, rooms, spawns)
	void InstantiatePost(float x, float y, int FloorNumber)
	{
		// Posts sit on grid corners: corner (x, y) goes 0.5 units short of that corner's world x
		// and z, at the storey's base height of 7.5 * (FloorNumber - 1).
		GameObject clone = Instantiate (PostPiece) as GameObject;
		
		clone.transform.localScale = ONE;		
		clone.transform.position = new Vector3((x - XMiddle)*10 - .5f,0 + (7.5f*(FloorNumber - 1)),(y - YMiddle)*10 - .5f);
	}
	
	
	void InstantiateStair(float x, float y, int FloorNumber)
	{
		GameObject clone = Instantiate(StairPiece) as GameObject;
		clone.transform.localScale = ONE;
		
		// Int Random.Range(0,3) yields 0, 1 or 2, so the stair is turned 90, 180 or 270 degrees
		// about z and is never left unturned.
		switch(Random.Range(0,3))
		{
		case 0:
			clone.transform.Rotate (0,0,90);
			break;
		case 1:
			clone.transform.Rotate (0,0,180);
			break;
		case 2:
			clone.transform.Rotate (0,0,270);
			break;
		}
		
		clone.renderer.material.color = new Color(.3f,.3f,.3f);
		
		// Centred in the cell and raised 1 unit above the storey base: 1 for storey 1 and 8.5 for
		// storey 2.
		clone.transform.position = new Vector3((x - XMiddle)*10 + 4.5f,0 + (7.5f*(FloorNumber - 1) + 1),(y - YMiddle)*10+ 4.5f);
	}
	
	void InstantiateWall(float x, float y, WallSide Dir, int FloorNumber)
	{
		GameObject clone = Instantiate(Wallpiece) as GameObject;
		
		clone.transform.localScale = ONE;
		// Starts at the cell centre; the switch then pushes it 5 units toward the chosen side,
		// onto the cell boundary.
		clone.transform.position = new Vector3((x-XMiddle)*10 + 4.5f,0 + (7.5f*(FloorNumber - 1)),(y-YMiddle)*10 + 4.5f);
		
		switch(Dir)
		{
		case WallSide.North: clone.transform.Rotate (0,90,0);
			// Subtracting (0,0,-5) adds 5 to z, so North is the +z side; North and South walls are
			// also turned 90 degrees about y.
			clone.transform.position -= new Vector3(0,0,-5);
			break;
			
		case WallSide.South: clone.transform.Rotate (0,90,0);
			clone.transform.position -= new Vector3(0,0,5);
			break;
			
		case WallSide.East: clone.transform.position -= new Vector3(-5,0,0);
			break;
			
		case WallSide.West: clone.transform.position -= new Vector3(5,0,0);
			break;
			
		}
		
		// The four tests overlap and the last one that holds wins: a cell at (XMiddle, YMiddle)
		// matches all four and ends up (.5, .5, 0), while one at (0, 0) matches only this first
		// test.
		if(x <= XMiddle && y <= YMiddle)
		{
			clone.renderer.material.color = new Color(.5f,0,0);
		}
		
		if(x >= XMiddle && y <= YMiddle)
		{
			clone.renderer.material.color = new Color(0,.5f,0);
		}
		
		if(x <= XMiddle && y >= YMiddle)
		{
			clone.renderer.material.color = new Color(0,0,.5f);
		}
		
		if(x >= XMiddle && y >= YMiddle)
		{
			clone.renderer.material.color = new Color(.5f,.5f,0);
		}
		
	}
	
	
	/// <summary>
	/// Carves one rectangle on each storey. Each side starts at the centre minus half the length
	/// (int halving) and covers length cells. Cells off the grid are skipped.
	/// </summary>
	void CarveRoom()
	{
		int Xroom = 0;
		int Yroom = 0;
		int Xlength = 0;
		int Ylength = 0;
		
		
		
		
		Xroom = Random.Range(0,XWidth);
		Yroom = Random.Range(0,YWidth);
		
		Xlength = Random.Range(RoomMinSize, RoomMaxSize);
		Ylength = Random.Range(RoomMinSize, RoomMaxSize);
		
		// Example: Xroom 0 with Xlength 4 gives i from -2 to 1; -2 and -1 fail the bounds test, so
		// only columns 0 and 1 are carved.
		for(int i = Xroom - Xlength/2; i < Xroom - Xlength/2 + Xlength; i++)
		{
			for(int j = Yroom - Ylength /2; j < Yroom - Ylength /2 + Ylength; j++)
			{
				if(i >= 0 && j >= 0 && i < XWidth && j < YWidth)
				{
					FloorA[i,j] = 1;
				}
			}
		}
		
		
		// Each storey draws its own rectangle, so rooms on different storeys need not overlap.
		Xroom = Random.Range(0,XWidth);
		Yroom = Random.Range(0,YWidth);
		
		Xlength = Random.Range(RoomMinSize, RoomMaxSize);
		Ylength = Random.Range(RoomMinSize, RoomMaxSize);
		
		for(int i = Xroom - Xlength/2; i < Xroom - Xlength/2 + Xlength; i++)
		{
			for(int j = Yroom - Ylength /2; j < Yroom - Ylength /2 + Ylength; j++)
			{
				if(i >= 0 && j >= 0 && i < XWidth && j < YWidth)
				{
					FloorB[i,j] = 1;
				}
			}
		}
		
		
		Xroom = Random.Range(0,XWidth);
		Yroom = Random.Range(0,YWidth);
		
		Xlength = Random.Range(RoomMinSize, RoomMaxSize);
		Ylength = Random.Range(RoomMinSize, RoomMaxSize);
		
		for(int i = Xroom - Xlength/2; i < Xroom - Xlength/2 + Xlength; i++)
		{
			for(int j = Yroom - Ylength /2; j < Yroom - Ylength /2 + Ylength; j++)
			{
				if(i >= 0 && j >= 0 && i < XWidth && j < YWidth)
				{
					FloorC[i,j] = 1;
				}
			}
		}
		
		
		
	}
	
	//places SPAWNS here
	void PlaceSpawns()
	{
		int Xrand = 0;
		int Yrand = 0;
		
		//as you can see we nest all spawns in a 16 for loop
		
		for(int i = 0; i < 16; i++)
		{
			// Repeat draws can hit the same cell; it is still added to both lists each time, so
			// every storey adds exactly 16 entries.
			Xrand = Random.Range(0,XWidth);
			Yrand = Random.Range(0,YWidth);
			
			// Marks the cell with 2 even inside solid ground; TestConnections then carves
			// corridors out from it.
			FloorA[Xrand,Yrand] = 2;
			
			// Stores grid coordinates, not world ones; the Vector2 widens to a Vector3 with z 0,
			// and TestConnections reads only x and y.
			SpawnLocations.Add(new Vector2(Xrand,Yrand));
			// World position at the cell centre, 3 units up; storeys 2 and 3 use 10.5 and 18.
			AllSpawns.Add(new Vector3((Xrand-XMiddle)*10 + 5,3,(Yrand-YMiddle)*10 + 5));
		}
		
		
		//we test connections after the floor are completed
		//we do this on all floors (A,B,C)
		TestConnections(1);
		
		// Cleared so that the next TestConnections call links only that storey's spawns.
		SpawnLocations.Clear();
		
		for(int i = 0;  i < 16; i++)
		{
			Xrand = Random.Range(0,XWidth);
			Yrand = Random.Range(0,YWidth);
			
			FloorB[Xrand,Yrand] = 2;
			SpawnLocations.Add(new Vector2(Xrand,Yrand));
			AllSpawns.Add(new Vector3((Xrand-XMiddle)*10 + 5,10 + .5f,(Yrand-YMiddle)*10 + 5));
		}
		
		TestConnections(2);
		
		SpawnLocations.Clear();
		
		for(int i = 0; i < 16; i++)
		{
			Xrand = Random.Range(0,XWidth);
			Yrand = Random.Range(0,YWidth);
			
			FloorC[Xrand,Yrand] = 2;
			SpawnLocations.Add(new Vector2(Xrand,Yrand));
			AllSpawns.Add(new Vector3((Xrand-XMiddle)*10 + 5,18 ,(Yrand-YMiddle)*10 + 5));
		}
		TestConnections(3);
		
		SpawnLocations.Clear();
		
		
	}
	
	//test all spawns on each floor
	void TestConnections(int floorNumber)
	{
		// Joins each spawn to the next in the list, and the last back to the first, so the
		// L-shaped corridors form a closed loop through all of a storey's spawns.
		for(int i = 0; i < SpawnLocations.Count; i++)
		{
		int j = i+1;
		if(j == SpawnLocations.Count)
			j = 0;
		
		// Int Random.Range(0,2) returns 0 or 1: 0 walks y first, 1 walks x first.
		int Axis = Random.Range(0,2);
		// The step signs point from spawn i toward spawn j; when the coordinates are equal the
		// sign does not matter, because the matching loop never runs.
		int UpOrDown;
		
		
		if(SpawnLocations[i].y < SpawnLocations[j].y)
			UpOrDown = 1;
		else 
			UpOrDown = -1;
		
		int LeftOrRight;
		
		if(SpawnLocations[i].x < SpawnLocations[j].x)
			LeftOrRight = 1;
		else
			LeftOrRight = -1;
		
		if(floorNumber == 1)
		{
		if(Axis == 0)
		{
			// Example: from (2,7) to (5,3) with Axis 0 sets (2,7), (2,6), (2,5), (2,4), then
			// (2,3), (3,3), (4,3). Each loop stops before its target value, so (5,3) is left to
			// its own outgoing path.
			int k = (int) SpawnLocations[i].y;
			while(k != (int) SpawnLocations[j].y)
			{
				// Spawn i's own cell is written first, turning its 2 into 1; if the y values
				// match, the x loop writes it instead, so it stays 2 only when spawn j is the same
				// cell.
				FloorA[(int) SpawnLocations[i].x, k] = 1;
				
				k = k + UpOrDown;
			}
			
			int q = (int) SpawnLocations[i].x;
			while(q != (int) SpawnLocations[j].x)
			{
				FloorA[q,(int) SpawnLocations[j].y] = 1;
				q = q + LeftOrRight;
			}
		}
		
		else
		{
			// Mirrors the other branch: first along x on spawn i's row, then along y on spawn j's
			// column.
			int k = (int) SpawnLocations[i].x;
			while(k != (int) SpawnLocations[j].x)
			{
				FloorA[k,(int) SpawnLocations[i].y] = 1;
				
				k = k + LeftOrRight;
			}
			
			int q = (int) SpawnLocations[i].y;
			while(q != (int) SpawnLocations[j].y)
			{
				FloorA[(int) SpawnLocations[j].x ,q] = 1;
				q = q + UpOrDown;
			}
		}
		}
		
		// Storeys 2 and 3 repeat the same carving on FloorB and FloorC.
		if(floorNumber == 2)
		{
		if(Axis == 0)
		{
			int k = (int) SpawnLocations[i].y;
			while(k != (int) SpawnLocations[j].y)
			{
				FloorB[(int) SpawnLocations[i].x, k] = 1;
				
				k = k + UpOrDown;
			}
			
			int q = (int) SpawnLocations[i].x;
			while(q != (int) SpawnLocations[j].x)
			{
				FloorB[q,(int) SpawnLocations[j].y] = 1;
				q = q + LeftOrRight;
			}
		}
		
		else
		{
			int k = (int) SpawnLocations[i].x;
			while(k != (int) SpawnLocations[j].x)
			{
				FloorB[k,(int) SpawnLocations[i].y] = 1;
				
				k = k + LeftOrRight;
			}
			
			int q = (int) SpawnLocations[i].y;
			while(q != (int) SpawnLocations[j].y)
			{
				FloorB[(int) SpawnLocations[j].x ,q] = 1;
				q = q + UpOrDown;
			}
		}
		}
		
		
		if(floorNumber == 3)
		{
		if(Axis == 0)
		{
			int k = (int) SpawnLocations[i].y;
			while(k != (int) SpawnLocations[j].y)
			{
				FloorC[(int) SpawnLocations[i].x, k] = 1;
				
				k = k + UpOrDown;
			}
			
			int q = (int) SpawnLocations[i].x;
			while(q != (int) SpawnLocations[j].x)
			{
				FloorC[q,(int) SpawnLocations[j].y] = 1;
				q = q + LeftOrRight;
			}
		}
		
		else
		{
			int k = (int) SpawnLocations[i].x;
			while(k != (int) SpawnLocations[j].x)
			{
				FloorC[k,(int) SpawnLocations[i].y] = 1;
				
				k = k + LeftOrRight;
			}
			
			int q = (int) SpawnLocations[i].y;
			while(q != (int) SpawnLocations[j].y)
			{
				FloorC[(int) SpawnLocations[j].x ,q] = 1;
				q = q + UpOrDown;
			}
		}
		}
		
		
		}
	}
	
	//places stairs here random
	void PlaceStairs()
	{
		// Cells are drawn until one is 1 on both storeys, so at least one such overlap is needed
		// to finish.
		bool valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
		
		randX = Random.Range(0,XWidth);
		randY =Random.Range(0,YWidth);
		
		
		if(FloorA[randX,randY] == 1 && FloorB[randX,randY] == 1)
		{
			// The foot is marked 3 below and the opening 4 above; neither is 1 any longer, so
			// later stairs, clutter and the flag skip them.
			FloorA[randX,randY] = 3;
			FloorB[randX,randY] = 4;
			valid = true;
		}
		}
		
		//we need vaild to be false in order to iterate the while loop again
		
		valid = false;
		
		while(valid == false)
		{
			int randX = 0;
			int randY = 0;
		
		  randX = Random.Range(0,XWidth);
		  randY = Random.Range(0,YWidth);
		
		// Storey 2's foot must be 1 in FloorB, so it never shares a cell with a stair coming up
		// from storey 1.
		if(FloorB[randX,randY] == 1 && FloorC[randX,randY] == 1)
		{
			FloorB[randX,randY] = 3;
			FloorC[randX,randY] = 4;
			valid = true;
		}
		}
	}
	
	//picks a random spawn
	public Vector3 RandomSpawnPoint()
	{
		// Int Random.Range leaves out Count, so any of the spawn positions across all storeys can
		// be returned.
		return AllSpawns[Random.Range(0, AllSpawns.Count)];
	}
	
}
