using UnityEngine;

/// <summary>
/// Shows a squad's deployed heroes.
/// </summary>
public class AvatarsGUIContainer : MonoBehaviour
{
	public SelectOpponentAvatarGUI[] avatars;

	public void Show(SquadData squad)
	{
		SelectOpponentAvatarGUI.ShowSquad(avatars, squad, false);
	}
}
