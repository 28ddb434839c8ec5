using UnityEngine;

/// <summary>
/// Login screen.
/// </summary>
public class LoginScreen : MonoBehaviour
{
	public const string GUI_NAME = "Login";
	
	public GUI3DButton loginButton;
	GUI3D gui3d;
	
	/// <summary>
	/// Initialised to empty, so it is never null when read.
	/// </summary>
	string editorLoginName = string.Empty;

	public void Awake()
	{
	}
		
	public static void ShowGUI()
	{
	}
	public static void HideGUI()
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
	}
	
	
	public void OnGUI()
	{
	}

	public void OnLoginButtonClick(GUI3DOnReleaseEvent e)
	{
	}
}
