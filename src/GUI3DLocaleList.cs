/*
 * Loads the localization XML once from Resources and serves locale text by id. The XML has a
 * localization root with a locales list of locale entries. On its first call, GetText builds a
 * static id-to-entry dictionary, and every later call reuses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[XmlRoot("localization")]
public class GUI3DLocaleList
{
	private GUI3DLocale[] locale_Locale;

	#region XML PROPERTIES

	[XmlArray("locales"), XmlArrayItem("locale")]
	public GUI3DLocale[] Locales
	{
		get
		{
			return locale_Locale;
		}
		set
		{
			locale_Locale = value;
		}
	}

	#endregion XML PROPERTIES

	private const string LOCALE_FILE = "GUI/Locale/Locale";

	private static Dictionary<string, GUI3DLocale> localesById;

	/// <summary>
	/// The text of a locale id from Resources LOCALE_FILE; an unknown id reads as itself.
	/// </summary>
	public static string GetText(string id)
	{
		// The dictionary is built only once; later calls never read the file again, so edits to
		// the asset at run time are not seen.
		if (localesById == null)
		{
			// The dictionary is assigned before loading, so if the load or parse throws, every
			// later call finds it empty and returns each id unchanged.
			localesById = new Dictionary<string, GUI3DLocale>();
			XmlSerializer serializer = new XmlSerializer(typeof(GUI3DLocaleList));
			GUI3DLocaleList list = (GUI3DLocaleList)serializer.Deserialize(new StringReader(((TextAsset)Resources.Load(LOCALE_FILE)).text));
			foreach (GUI3DLocale locale in list.Locales)
			{
				// Indexer assignment means a duplicate id keeps its last entry instead of
				// throwing.
				localesById[locale.Id] = locale;
			}
		}
		GUI3DLocale found;
		return localesById.TryGetValue(id, out found) ? found.Text : id;
	}
}
