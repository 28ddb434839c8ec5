using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// A debug-style view; the material is static so all instances share it.
/// </summary>
public class AvatarSimpleView : WorldEntityView
{
	static Material entityMaterial = null;

	Avatar avatar;
	WorldPathWalker walker;

    protected override void OnInit() { }

	void CreateMesh() { }
	
	public void Update() {  }

	public void UpdatePosition() { }
}
