/*
 * Each frame, Update mirrors the building's level and shows whichever of the upgrade and speedup
 * buttons applies. Once the server clock reaches an upgrade's end time, it asks GameServer to end
 * that upgrade, a single time. Both buttons send their request with a callback that ignores the
 * result.
 */
using UnityEngine;

/// <summary>
/// Base of the building screens: the player's building of its type, its level, and its upgrade,
/// which ends by itself once its time is up.
/// </summary>
public class BuildingScreen : MonoBehaviour
{
	public BuildingType buildingType;
	public GUI3DText levelText;
	public GUI3DButton upgradeButton;
	public GUI3DButton speedupButton;

	protected BuildingData building;

	/// <summary>
	/// Set while an end-upgrade request is pending, so the per-frame Update sends only one; the
	/// callback clears it whatever the result, which lets a failed end be retried.
	/// </summary>
	private bool waitingServer;

	public virtual void Awake()
	{
		upgradeButton.AddEventListener<GUI3DOnReleaseEvent>(OnUpgradeClick);
		speedupButton.AddEventListener<GUI3DOnReleaseEvent>(OnSpeedupClick);
	}

	protected virtual void OnGui3dInit(GUI3D g)
	{
		// The lookup key is the lowercased name of buildingType.
		building = GameManager.Instance.LoginData.playerData.Buildings.GetBuildingData(buildingType.ToString().ToLower());
		TutorialManager.Raise(TutorialEventType.BuildingClick, building.Id);
	}

	public virtual void Update()
	{
		if (building == null)
		{
			return;
		}
		levelText.Text = building.Level.ToString();
		// Upgrade shows only when no upgrade runs and a next level exists; speedup shows only
		// while upgrading.
		upgradeButton.gameObject.SetActive(!building.IsUpgrading && building.NextLevelEntry != null);
		speedupButton.gameObject.SetActive(building.IsUpgrading);
		if (building.IsUpgrading && !waitingServer && GameServer.Instance.ServerTime >= building.UpEndTime)
		{
			waitingServer = true;
			GameServer.Instance.EndBuildingUpgrade(building, GameServer.Instance.ServerTime, ok => waitingServer = false);
		}
	}

	private void OnUpgradeClick(GUI3DOnReleaseEvent evt)
	{
		GameServer.Instance.StartBuildingUpgrade(building, GameServer.Instance.ServerTime, ok => { });
	}

	private void OnSpeedupClick(GUI3DOnReleaseEvent evt)
	{
		GameServer.Instance.SpeedupBuildingUpgrade(building, GameServer.Instance.ServerTime, ok => { });
	}
}
