using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Places the battle camera by its mode: behind the selected hero when following it, high over the
/// map's middle in the tactic view; other modes leave it where it is.
/// </summary>
public class CameraDirector : MonoBehaviorSingleton<CameraDirector>
{
	private static readonly Vector3 FOLLOW_OFFSET = new Vector3(0, 6, -6);
	private static readonly Vector3 TACTIC_OFFSET = new Vector3(0, 16, -4);

	public CameraDirectorMode mode = CameraDirectorMode.TacticView;

	public void Update()
	{
		SimulationView simulationView = SimulationView.Instance;
		if (simulationView.BattleSimulation == null)
		{
			return;
		}
		Avatar followed = AvatarPortraitsPanel.selectedAvatar;
		if (mode == CameraDirectorMode.FollowHero && followed != null)
		{
			transform.position = ((AvatarView)simulationView.GetEntityView(followed.EntityId)).viewTrans.position + FOLLOW_OFFSET;
		}
		else if (mode == CameraDirectorMode.TacticView)
		{
			WorldMap map = simulationView.latestWorldMap;
			transform.position = map.SimPositionToWorldPosition(new FVector2(map.Width, map.Height) * World.CELL_SIZE / 2) + TACTIC_OFFSET;
		}
	}
}
