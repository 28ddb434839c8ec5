using UnityEngine;

/// <summary>
/// The tutorial's arrow: it stays beside its target, on the side its orientation names, and shows while
/// the target does.
/// </summary>
public class TutorialArrow : MonoBehaviour
{
	private static readonly Vector3[] OFFSETS = { -Vector3.right, Vector3.right, -Vector3.up, Vector3.up };

	private TutorialArrowTarget target;
	private TutorialArrowOrientation orientation;

	public void Show(TutorialArrowTarget target, TutorialArrowOrientation orientation)
	{
		this.target = target;
		this.orientation = orientation;
		gameObject.SetActive(true);
		Update();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Update()
	{
		GetComponent<GUI3D>().SetVisible(target != null && target.gameObject.activeInHierarchy);
		if (target != null)
		{
			transform.position = target.transform.position + OFFSETS[(int)orientation];
		}
	}
}
