/*
 * Draws an avatar as a plain mesh object under the view's transform. Every frame it copies the
 * simulated position to that object, converting it through the latest world map. All such views
 * share one material, created on first use.
 */
using DeterministicSimulation;
using UnityEngine;

public class AvatarSimpleView : WorldEntityView
{
	static Material entityMaterial = null;

	Avatar avatar;
	WorldPathWalker walker;

    protected override void OnInit() {
		avatar = simulationEntity.FindComponent<Avatar>();
		walker = simulationEntity.FindComponent<WorldPathWalker>();
		CreateMesh();
		UpdatePosition();
		gameObject.AddComponent<AvatarSimpleViewDebug>().Init(worldTransform, this);
	}

	void CreateMesh() {
		if (entityMaterial == null) {
			entityMaterial = new Material("Diffuse");
		}
		GameObject mesh = new GameObject("Mesh");
		mesh.transform.SetParent(trans, false);
		mesh.AddComponent<MeshFilter>();
		mesh.AddComponent<MeshRenderer>().material = entityMaterial;
	}
	
	public void Update() { UpdatePosition(); }

	public void UpdatePosition() {
		trans.position = simulationView.latestWorldMap.SimPositionToWorldPosition(worldTransform.position);
	}
}
