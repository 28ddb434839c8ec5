using System;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("localization")]
public class GUI3DLocaleList
{
	private GUI3DLocale[] locale_Locale;

	#region XML PROPERTIES

	/// <summary>
	/// Expected shape: &lt;localization&gt;&lt;locales&gt;&lt;locale id="..."
	/// /&gt;&lt;/locales&gt;&lt;/localization&gt;.
	/// </summary>
	[XmlArray("locales"), XmlArrayItem("locale")]
	public GUI3DLocale[] Locales
	{
		set
		{
			locale_Locale = value;
		}
	}

	#endregion XML PROPERTIES
}
