using UnityEngine;

/// <summary>
/// Loading screen that moves a marker toward an end point as loading proceeds.
/// </summary>
public class WebPreloader: MonoBehaviour
{
	private float totalProgress;

    public Transform progressTransform;
    public Transform progressEndTransform;

	public WebPreloader()
	{
	}

    public void Start()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// Progress runs from 0 at start to 1 at progressEndTransform.
    /// </summary>
    private void UpdateProgressBar(float progress)
    {
    }
}
