using UnityEngine;

/// <summary>
/// Debug HUD drawn at a fixed 1024x768 reference size. It is shown only while visible is true.
/// </summary>
public class PrototypeHud : MonoBehaviorSingleton<PrototypeHud>
{
	public const int SCREEN_WIDTH = 1024;
	public const int SCREEN_HEIGHT = 768;
	public static bool visible = false;
	/// <summary>
	/// Must be paired with EndGUI around the HUD drawing calls.
	/// </summary>
	public static void BeginGUI(int width, int height)
	{
	}

	public static void EndGUI()
	{
	}


	public void OnGUI()
	{
	}

	public void Update()
	{
	}

	private void DrawHud()
	{
	}
}
