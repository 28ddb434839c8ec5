// Does Unity's part for the game: creates the first scene's root object with the game's start
// component (on Kongregate its portal object, which starts the game once the page is ready), then reads
// lines from standard input and steps frames of a fixed time step:
//   touch PATH    pointer down and up on the object at PATH in the hierarchy (e.g. Login/LoginButton)
//   type TEXT     types TEXT into the focused text input
//   wait SECONDS  steps frames for that many seconds of game time
//   pause         sends the game to the background; resume brings it back
//   print         prints the shown GUIs with their texts and buttons
//   benchmark     runs the benchmarks of the fixed-point maths against floats and prints their times
//   quit          ends (as does the end of the input)
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	const float STEP = 1f / 30;

	public static void Main()
	{
		if (PlatformManager.CurrentPlatform == PlatformType.PLATFORM_KONGREGATE)
		{
			new GameObject("KongregateGameObject").AddComponent<KongregateGameObject>();
		}
		else
		{
			new GameObject("GameManager").AddComponent<GameManager>();
		}
		Control.Step(STEP);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (command)
			{
				case "":
					break;
				case "touch":
					GameObject target = Control.Find(argument);
					if (target == null)
					{
						Console.WriteLine("no object " + argument);
					}
					else
					{
						Control.Touch(target, STEP);
					}
					break;
				case "type":
					Control.Type(argument);
					Control.Step(STEP);
					break;
				case "wait":
					Control.Wait(float.Parse(argument, CultureInfo.InvariantCulture), STEP);
					break;
				case "pause":
				case "resume":
					Control.Pause(command == "pause");
					break;
				case "print":
					Print();
					break;
				case "benchmark":
					new GameObject("Benchmark").AddComponent<BenchmarkRunner>();
					Control.Step(STEP);
					break;
				case "quit":
					return;
				default:
					Console.WriteLine("unknown command " + command);
					break;
			}
		}
	}

	static void Print()
	{
		foreach (Transform root in Control.Roots)
		{
			GUI3D gui = root.GetComponent<GUI3D>();
			if (root.gameObject.activeInHierarchy && ((gui != null && gui.IsVisible()) || root.GetComponent<GUI3DPopup>() != null))
			{
				Console.WriteLine("[" + root.gameObject.name + "]");
				PrintObjects(root, root.gameObject.name);
			}
		}
	}

	static void PrintObjects(Transform parent, string path)
	{
		foreach (Transform child in parent)
		{
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			string childPath = path + "/" + child.gameObject.name;
			if (child.GetComponent<GUI3DButton>() != null)
			{
				Console.WriteLine("  button " + childPath);
			}
			GUI3DText text = child.GetComponent<GUI3DText>();
			if (text != null)
			{
				Console.WriteLine("  text " + childPath + ": " + text.Text);
			}
			PrintObjects(child, childPath);
		}
	}
}
