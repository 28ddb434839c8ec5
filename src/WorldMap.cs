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

	public int Width { get { return sizeX; } }
	public int Height { get { return sizeY; } }

	public bool Get(IntVector2 position)
	{
		return false;
	}

	public MapCellData GetCell(int x, int y)
	{
		return null;
	}

	public GameObject GetCellInstance(int x, int y)
	{
		return null;
	}

	public MapSpawnPositionsData GetPlayerSpawnsPositions()
	{
		return null;
	}

	public MapSpawnPositionsData GetPlayerEndPositions()
	{
		return null;
	}

	public MapSpawnPositionsData GetEnemySpawnsPositions()
	{
		return null;
	}

	public Vector3 SimPositionToWorldPosition(FVector2 position)
	{
		return Vector3.zero;
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	void InitWorld()
	{		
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
