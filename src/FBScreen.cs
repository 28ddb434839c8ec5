/*
 * Static helpers that resize the Unity player and position its page element through JavaScript the
 * player runs in the page. SetResolution changes the screen size and then applies each layout
 * option in the order given. Each option sets one CSS property.
 */
using System.Collections.Generic;
using UnityEngine;

public class FBScreen
{
	private static bool resizable = false;

	public static bool FullScreen
	{
		set
		{ Screen.fullScreen = value; }
	}

	public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0, params Layout[] layoutParams)
	{
		Screen.SetResolution(width, height, fullscreen, preferredRefreshRate);
		SetLayout(layoutParams);
	}

	/// <summary>
	/// The canvas keeps its height and takes the width of that aspect ratio.
	/// </summary>
	public static void SetAspectRatio(int width, int height, params Layout[] layoutParams)
	{
		// Keeps the height and derives the width with integer division. A 600-high screen at 16:9
		// gets 600 * 16 / 9 = 1066.
		SetResolution(Screen.height * width / height, Screen.height, Screen.fullScreen, 0, layoutParams);
	}

	public static void SetUnityPlayerEmbedCSS(string key, string value)
	{
		// The key and value are joined into the statement exactly as given, and the result is
		// evaluated in the page that holds the player.
		Application.ExternalEval("$('#unityPlayerEmbed').css('" + key + "', '" + value + "');");
	}

	private static void SetLayout(IEnumerable<Layout> parameters)
	{
		foreach (Layout layout in parameters)
		{
			// Options are told apart by their type. Centering offsets by half the player's current
			// size, so a 960-wide player gets left: calc(50% - 480px).
			if (layout is Layout.OptionLeft)
				SetUnityPlayerEmbedCSS("left", ((Layout.OptionLeft)layout).Amount + "px");
			else if (layout is Layout.OptionTop)
				SetUnityPlayerEmbedCSS("top", ((Layout.OptionTop)layout).Amount + "px");
			else if (layout is Layout.OptionCenterHorizontal)
				SetUnityPlayerEmbedCSS("left", "calc(50% - " + Screen.width / 2 + "px)");
			else if (layout is Layout.OptionCenterVertical)
				SetUnityPlayerEmbedCSS("top", "calc(50% - " + Screen.height / 2 + "px)");
		}
	}

	/// <summary>
	/// Layout itself carries nothing; each option subclass stands for one setting, and the two with
	/// Amount take it in pixels.
	/// </summary>
	public class Layout
	{
		public class OptionLeft : Layout
		{
			public float Amount;
		}

		public class OptionTop : Layout
		{
			public float Amount;
		}

		public class OptionCenterHorizontal : Layout
		{
		}

		public class OptionCenterVertical : Layout
		{
		}
	}
}
