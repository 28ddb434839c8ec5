using UnityEngine;

/// <summary>
/// A text field: a release focuses it, and the focused one takes what is typed.
/// </summary>
public class GUI3DTextInput : GUI3DInteractiveObject
{
	public string Text = "";

	private static GUI3DTextInput focused;

	public override void OnRelease()
	{
		focused = this;
	}

	public void Update()
	{
		if (focused == this)
		{
			Text += Input.inputString;
		}
	}
}
