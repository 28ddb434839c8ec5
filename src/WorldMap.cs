using DeterministicSimulation;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs in edit mode, so the map mesh and gizmos update while editing.
/// </summary>
[ExecuteInEditMode]
public class WorldMap : MonoBehaviour
{
	public Material skybox;
	public MapMusic music;
	/// <summary>
	/// Grid size of the map in cells.
	/// </summary>
	public int sizeX;
	public int sizeY;
	public bool drawDebugMap;
	public bool drawTransparent;
	public bool drawCover;
	public bool drawWalkRadius;

	Mesh mesh;
	int[] triangles;
	public World world;
	public MapCameraInfo mapCameraInfo;

	public Transform[] scriptPositions;
	private GUIStyle redText;
	private GUIStyle blueText;

	/// <summary>
	/// Static, so it is shared by all WorldMap instances.
	/// </summary>
	private static List<IntVector2> coverPointsList;

	/// <summary>
	/// Read from the map's entities on first use; a cell without a block has no data.
	/// </summary>
	private MapCellData[] cells;
	private GameObject[] cellInstances;
	private bool[] blocked;
	private MapSpawnPositionsData playerSpawnsPositions;
	private MapSpawnPositionsData playerEndPositions;
	private MapSpawnPositionsData enemySpawnsPositions;

	public int Width { get { return sizeX; } }
	public int Height { get { return sizeY; } }

	public bool Get(IntVector2 position)
	{
		InitWorld();
		return !blocked[position.x + position.y * sizeX];
	}

	public MapCellData GetCell(int x, int y)
	{
		InitWorld();
		return cells[x + y * sizeX];
	}

	public GameObject GetCellInstance(int x, int y)
	{
		InitWorld();
		return cellInstances[x + y * sizeX];
	}

	public MapSpawnPositionsData GetPlayerSpawnsPositions()
	{
		InitWorld();
		return playerSpawnsPositions;
	}

	public MapSpawnPositionsData GetPlayerEndPositions()
	{
		InitWorld();
		return playerEndPositions;
	}

	/// <summary>
	/// The enemy cells are counted from the right edge; the battle mirrors them.
	/// </summary>
	public MapSpawnPositionsData GetEnemySpawnsPositions()
	{
		InitWorld();
		return enemySpawnsPositions;
	}

	/// <summary>
	/// The simulation's x and y are the map's x and z in metres from its origin.
	/// </summary>
	public Vector3 SimPositionToWorldPosition(FVector2 position)
	{
		return transform.position + new Vector3(position.x.ToFloat(), 0, position.y.ToFloat());
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	/// <summary>
	/// Each entity stands on the cell under its position. Start positions give the spawn cells in
	/// their order, end positions the player's end cells by endPositionOrder, and blocks their cells'
	/// data and instances, keeping them from being walked unless they allow it.
	/// </summary>
	void InitWorld()
	{
		if (cells != null)
			return;
		cells = new MapCellData[sizeX * sizeY];
		cellInstances = new GameObject[sizeX * sizeY];
		blocked = new bool[sizeX * sizeY];

		List<WorldMapEntity> playerSpawns = new List<WorldMapEntity>();
		List<WorldMapEntity> enemySpawns = new List<WorldMapEntity>();
		List<WorldMapEndPosition> playerEnds = new List<WorldMapEndPosition>();
		foreach (WorldMapEntity entity in GetComponentsInChildren<WorldMapEntity>(true))
		{
			WorldMapStartPosition start = entity as WorldMapStartPosition;
			WorldMapEndPosition end = entity as WorldMapEndPosition;
			WorldMapBlock block = entity as WorldMapBlock;
			if (start != null)
				(start.startPositionType == AvatarStartPositionType.Enemy ? enemySpawns : playerSpawns).Add(start);
			else if (end != null)
				playerEnds.Add(end);
			else if (block != null)
			{
				IntVector2 cell = GetEntityCell(block);
				int index = cell.x + cell.y * sizeX;
				cells[index] = new MapCellData();
				cells[index].coverPositions = new FVector2[0];
				cells[index].coverTypes = new CoverType[0];
				cells[index].globalCellX = cell.x;
				cells[index].globalCellY = cell.y;
				cellInstances[index] = block.gameObject;
				blocked[index] = !block.allowWalking;
			}
		}
		playerEnds.Sort((a, b) => a.endPositionOrder.CompareTo(b.endPositionOrder));
		playerSpawnsPositions = GetSpawnPositions(playerSpawns.ToArray());
		playerEndPositions = GetSpawnPositions(playerEnds.ToArray());
		enemySpawnsPositions = GetSpawnPositions(enemySpawns.ToArray());
	}

	IntVector2 GetEntityCell(WorldMapEntity entity)
	{
		Vector3 position = entity.transform.position - transform.position;
		return new IntVector2((int)(position.x * World.CELLS_PER_METER), (int)(position.z * World.CELLS_PER_METER));
	}

	MapSpawnPositionsData GetSpawnPositions(WorldMapEntity[] entities)
	{
		MapSpawnPositionsData positions = new MapSpawnPositionsData();
		positions.instances = entities;
		positions.cells = new IntVector2[entities.Length];
		for (int i = 0; i < entities.Length; i++)
			positions.cells[i] = GetEntityCell(entities[i]);
		return positions;
	}

	void UpdateWorld()
	{
	}


	/// <summary>
	/// Rebuilds the debug mesh from the given world.
	/// </summary>
	public void UpdateMesh(World world)
	{
	}

	/// <summary>
	/// The draw flags choose which debug layers are drawn.
	/// </summary>
	public void OnDrawGizmos()
	{
	}

	public void OnDrawGizmosSelected()
	{
	}
	

	void DrawCoverGizmos()
	{
	}
	
	void DrawCoverGizmosEditor()
	{
	}
	/// <summary>
	/// Draws walk-radius gizmos in the editor when drawWalkRadius is set.
	/// </summary>
	private void DrawWalkRadiusGizmosEditor()
	{
	}
}
