using UnityEngine;

public class GUI3DText : GUI3DObject
{
	/// <summary>
	/// When set (in the prefab), the text is this id's text in the locale.
	/// </summary>
	public string LocaleId = "";

	/// <summary>
	/// The text shown: a literal, or the text of LocaleId.
	/// </summary>
	public string Text = "";

	protected override void Awake()
	{
		if (LocaleId != "")
		{
			SetLocaleId(LocaleId);
		}
	}

	public void SetLocaleId(string localeId)
	{
		LocaleId = localeId;
		Text = GUI3DLocaleList.GetText(localeId);
	}
}
