/*
 * The login screen. Its button asks the game server to log in and passes the result to
 * GameManager.OnLogin. In the editor, while the screen is visible, an immediate-mode text field
 * and button switch the login to the typed player id before logging in.
 */
using UnityEngine;

public class LoginScreen : MonoBehaviour
{
	public const string GUI_NAME = "Login";
	
	public GUI3DButton loginButton;
	GUI3D gui3d;
	
	/// <summary>
	/// Kept between frames because OnGUI draws the field again on each pass and returns the edited
	/// text.
	/// </summary>
	string editorLoginName = string.Empty;

	public void Awake()
	{
		loginButton.AddEventListener<GUI3DOnReleaseEvent>(OnLoginButtonClick);
	}
		
	public static void ShowGUI()
	{
		GUI3DManager.Instance.ExecuteTransition("ShowLogin");
	}
	public static void HideGUI()
	{
		GUI3DManager.Instance.DeactivateGUI(GUI_NAME);
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
		gui3d = gui;
	}
	
	
	/// <summary>
	/// In the editor, logs in as the player id typed in the box.
	/// </summary>
	public void OnGUI()
	{
		if (!Application.isEditor || !gui3d.IsVisible())
		{
			return;
		}
		// Field at the top left, 200 by 20 pixels; the button sits under it at y 35.
		editorLoginName = GUI.TextField(new Rect(10, 10, 200, 20), editorLoginName);
		if (GUI.Button(new Rect(10, 35, 200, 20), "Login as"))
		{
			// The login runs only after the switch succeeds.
			GameServer.Instance.SwitchLogin(editorLoginName, null, (ok, status) =>
			{
				if (ok)
				{
					GameServer.Instance.Login(GameManager.Instance.OnLogin);
				}
			});
		}
	}

	public void OnLoginButtonClick(GUI3DOnReleaseEvent e)
	{
		GameServer.Instance.Login(GameManager.Instance.OnLogin);
	}
}
