/*
 * One localized text entry as read by XmlSerializer: each public property maps to an XML attribute
 * (id, text, scale_x, scale_y, pos_x, pos_y, volatile) and only reads or writes its private
 * backing field. GUI3DLocaleList reads these as locale items inside its locales array and looks
 * them up by Id to return Text.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// An attribute missing from the XML leaves its property at the default: null for strings, 0 for
/// floats, false for Volatile.
/// </summary>
[Serializable]
[XmlRoot("locales")]
public class GUI3DLocale
{
	private string locale_Id;
	private string locale_Text;
	
	private float locale_ScaleX;
	private float locale_ScaleY;
	
	private float locale_PosX;
	private float locale_PosY;
	
	private bool locale_Volatile;

	#region XML PROPERTIES
	
	[XmlAttribute("id")]
	public string Id
	{
		get
		{
			return locale_Id;
		}
		set
		{
			locale_Id = value;
		}
	}

	[XmlAttribute("text")]
	public string Text
	{
		get
		{
			return locale_Text;
		}
		set
		{
			locale_Text = value;
		}
	}

	[XmlAttribute("scale_x")]
	public float ScaleX
	{
		get
		{
			return locale_ScaleX;
		}
		set 
		{
			locale_ScaleX = value;
		}
	}

	[XmlAttribute("scale_y")]
	public float ScaleY
	{
		get
		{
			return locale_ScaleY;
		}
		set 
		{
			locale_ScaleY = value;
		}
	}

	[XmlAttribute("pos_x")]
	public float PosX
	{
		get
		{
			return locale_PosX;
		}
		set
		{
			locale_PosX = value;
		}
	}
	
	[XmlAttribute("pos_y")]
	public float PosY
	{
		get
		{
			return locale_PosY;
		}
		set
		{
			locale_PosY = value;
		}
	}

	[XmlAttribute("volatile")]
	public bool Volatile
	{
		get
		{
			return locale_Volatile;
		}
		set
		{
			locale_Volatile = value;
		}
	}

	#endregion XML PROPERTIES
}
