using UnityEngine;

/// <summary>
/// The tutorial's dialogue: the tutor's or a hero's face, a text and, unless its button type is None,
/// the button that goes on and closes it.
/// </summary>
public class TutorialDialogue : MonoBehaviour
{
	private const string FACES_GROUP = "TutorialFaces";
	private const string BUTTONS_GROUP = "TutorialButtons";

	public GUI3DObject tutorFace;
	public GUI3DObject avatarFace;
	public GUI3DText text;
	public GUI3DButton nextButton;

	public void Awake()
	{
		nextButton.AddEventListener<GUI3DOnReleaseEvent>(OnNextClick);
	}

	public void Show(string localeId, TutorialFaceType face, TutorialFaceState faceState, TutorialButtonType buttonType)
	{
		gameObject.SetActive(true);
		text.SetLocaleId(localeId);
		tutorFace.gameObject.SetActive(face == TutorialFaceType.Tutor);
		avatarFace.gameObject.SetActive(face == TutorialFaceType.Avatar);
		((face == TutorialFaceType.Avatar) ? avatarFace : tutorFace).RefreshMaterial(FACES_GROUP, faceState.ToString());
		nextButton.gameObject.SetActive(buttonType != TutorialButtonType.None);
		nextButton.RefreshMaterial(BUTTONS_GROUP, buttonType.ToString());
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void OnNextClick(GUI3DOnReleaseEvent evt)
	{
		Hide();
		TutorialManager.Raise(TutorialEventType.DialogueNextClick, null);
	}
}
