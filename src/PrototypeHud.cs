/*
 * Draws a debug overlay with IMGUI that the H key toggles. Inside a 1024 by 768 group it prints
 * the battle simulation's fixed time and, 20 pixels apart, one line per avatar with team, id and
 * health over max health; with no battle simulation it draws nothing.
 */
using DeterministicSimulation;
using UnityEngine;

public class PrototypeHud : MonoBehaviorSingleton<PrototypeHud>
{
	public const int SCREEN_WIDTH = 1024;
	public const int SCREEN_HEIGHT = 768;
	public static bool visible = false;
	public static void BeginGUI(int width, int height)
	{
		GUI.BeginGroup(new Rect(0, 0, width, height));
	}

	public static void EndGUI()
	{
		GUI.EndGroup();
	}


	public void OnGUI()
	{
		if (visible)
		{
			BeginGUI(SCREEN_WIDTH, SCREEN_HEIGHT);
			DrawHud();
			EndGUI();
		}
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.H))
		{
			visible = !visible;
		}
	}

	/// <summary>
	/// The battle's time and each avatar's health.
	/// </summary>
	private void DrawHud()
	{
		BattleSimulation battle = SimulationView.Instance.BattleSimulation;
		if (battle == null)
		{
			return;
		}
		GUI.Label(new Rect(10, 10, 300, 20), "Time " + battle.Simulation.fixedTime);
		int y = 30;
		foreach (Avatar avatar in battle.Simulation.GetManager<AvatarsManager>().Avatars)
		{
			GUI.Label(new Rect(10, y, 300, 20), avatar.Team + " " + avatar.Id + ": " + avatar.Health + " / " + avatar.MaxHealth);
			y += 20;
		}
	}
}
