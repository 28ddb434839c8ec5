using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// Holds every avatar of the simulation and answers the queries on them by team, id and position.
/// </summary>
public class AvatarsManager : SimulationComponentManagerTemplate<Avatar>
{
	public List<Avatar> Avatars { get { return components; } }

	public Avatar GetAvatar(AvatarTeam team, int id)
	{
		foreach (Avatar avatar in components) {
			if (avatar.Team == team && avatar.Id == id) {
				return avatar;
			}
		}
		return null;
	}

	public int CountAlive(AvatarTeam team)
	{
		int count = 0;
		foreach (Avatar avatar in components) {
			if (avatar.Team == team && avatar.IsAlive) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Living, valid enemies of the avatar; InRange keeps those its active weapon reaches and
	/// AttackDirectly those it could attack right now.
	/// </summary>
	bool IsEnemy(Avatar avatar, Avatar other, AvatarTargetQueryFlags flags)
	{
		if (other.Team == avatar.Team || other.IsValidTarget == false) {
			return false;
		}
		if ((flags & (AvatarTargetQueryFlags.InRange | AvatarTargetQueryFlags.AttackDirectly)) != 0 && avatar.ActiveWeapon.IsInRange(other) == false) {
			return false;
		}
		return (flags & AvatarTargetQueryFlags.AttackDirectly) == 0 || avatar.ActiveWeapon.CanAttack;
	}

	public void GetAllies(Avatar avatar, List<Avatar> result)
	{
		foreach (Avatar other in components) {
			if (other != avatar && other.Team == avatar.Team && other.IsAlive) {
				result.Add(other);
			}
		}
	}

	/// <summary>
	/// The enemy of the avatar nearest to the position, other than the excluded object.
	/// </summary>
	public Avatar GetNearestEnemy(Avatar avatar, FVector2 position, AvatarTargetQueryFlags flags, WorldObject exclude)
	{
		Avatar nearest = null;
		fint nearestSqrDistance = 0;
		foreach (Avatar other in components) {
			if (other == exclude || IsEnemy(avatar, other, flags) == false) {
				continue;
			}
			fint sqrDistance = (other.Position - position).sqrMagnitude;
			if (nearest == null || sqrDistance < nearestSqrDistance) {
				nearest = other;
				nearestSqrDistance = sqrDistance;
			}
		}
		return nearest;
	}

	/// <summary>
	/// The living enemies, or allies with the avatar itself, of the avatar within the radius.
	/// </summary>
	public void GetAvatarsInRadius(Avatar avatar, bool enemies, FVector2 position, fint radius, List<Avatar> result)
	{
		foreach (Avatar other in components) {
			if (other.IsAlive && (other.Team != avatar.Team) == enemies && (other.Position - position).sqrMagnitude <= radius * radius) {
				result.Add(other);
			}
		}
	}
}
