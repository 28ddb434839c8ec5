using UnityEngine;

/// <summary>
/// Loading screen that moves a marker toward an end point as loading proceeds.
/// </summary>
public class WebPreloader: MonoBehaviour
{
	private float totalProgress;
	private Vector3 startPosition;

    public Transform progressTransform;
    public Transform progressEndTransform;

	public WebPreloader()
	{
	}

    public void Start()
    {
        startPosition = progressTransform.localPosition;
        UpdateProgressBar(0);
    }

    /// <summary>
    /// The bar moves toward the loaded share of the game at most a whole bar a second.
    /// </summary>
    public void Update()
    {
        totalProgress = Mathf.Min(totalProgress + Time.deltaTime, Application.GetStreamProgressForLevel(1));
        UpdateProgressBar(totalProgress);
    }

    /// <summary>
    /// Progress runs from 0 at start to 1 at progressEndTransform.
    /// </summary>
    private void UpdateProgressBar(float progress)
    {
        progressTransform.localPosition = Vector3.Lerp(startPosition, progressEndTransform.localPosition, progress);
    }
}
