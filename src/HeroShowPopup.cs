using UnityEngine;

/// <summary>
/// Shows a hero that has joined the squad: its avatar, quality and level; OK closes it.
/// </summary>
public class HeroShowPopup : MonoBehaviour
{
	public const string POPUP_NAME = "HeroShowPopup";

	public GUI3DText avatarText;
	public GUI3DText qualityText;
	public GUI3DText levelText;

	public static void Show(HeroData hero, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, closeCallback, hero);
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		HeroData hero = (HeroData)Params[0];
		avatarText.Text = AvatarMasterList.Instance.GetEntry(hero.AvatarId).Name;
		qualityText.Text = hero.Quality.ToString();
		levelText.Text = hero.Level.ToString();
	}
}
