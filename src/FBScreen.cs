using System.Collections.Generic;

public class FBScreen
{
	private static bool resizable = false;

	public static bool FullScreen
	{
		set
		{}
	}

	/// <summary>
	/// preferredRefreshRate defaults to 0, and any number of layout options may follow.
	/// </summary>
	public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0, params Layout[] layoutParams)
	{
	}

	public static void SetAspectRatio(int width, int height, params Layout[] layoutParams)
	{
	}

	public static void SetUnityPlayerEmbedCSS(string key, string value)
	{
	}

	private static void SetLayout(IEnumerable<Layout> parameters)
	{
	}

	/// <summary>
	/// Left and top options carry an Amount; the two centre options carry no value.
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
