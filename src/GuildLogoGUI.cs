using UnityEngine;

/// <summary>
/// A guild's logo. The logos are blank placeholders, so the object's text names it.
/// </summary>
public class GuildLogoGUI : MonoBehaviour
{
	public string Logo;

	public void SetLogo(string logo)
	{
		Logo = logo;
		GetComponent<GUI3DText>().Text = logo;
	}
}
