/*
 * HonorBadge pairs a number of honor points with a title. HonorBadgeGUI shows a point count and,
 * unless asked for the text alone, the title of the badges' entries in GameConstants.HonorBadges.
 */
using System.Collections.Generic;
using UnityEngine;

public class HonorBadge
{
	public int HonorPoints;
	public string Title;
}

public class HonorBadgeGUI : MonoBehaviour
{
	public GUI3DObject icon;
	public GUI3DText honorPointText;
	public GUI3DText honorPointsTitle;
	public GUI3DObject leftArrow;
	public GUI3DObject rightArrow;
	public GUI3DObject downArrow;

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void ShowArrows(bool left, bool right, bool down)
	{
	}
	
	public void Show(int honorPoints, int increment, bool forceBadge, bool textOnly)
	{
		// The title of the highest badge the points reach.
		gameObject.SetActive(true);
		honorPointText.Text = honorPoints.ToString();
		honorPointsTitle.Text = "";
		foreach (KeyValuePair<string, string> badge in GameConstants.HonorBadges)
		{
			// The loop keeps the last entry, in the collection's order, whose key parsed as an int
			// is at or below the points: with {"0": A, "100": B} and 150 points, the title is B. A
			// key that is no number throws FormatException.
			if (!textOnly && int.Parse(badge.Key) <= honorPoints)
			{
				honorPointsTitle.Text = badge.Value;
			}
		}
	}
}
