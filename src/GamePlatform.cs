/*
 * On the Kongregate platform, sends the logged-in player's honor points to the hosting page's
 * stats call; elsewhere it does nothing.
 */
using UnityEngine;

public class GamePlatform : MonoBehaviorSingleton<GamePlatform> 
{
    public void UpdateHonorPoints()
    {
        if (PlatformManager.CurrentPlatform == PlatformType.PLATFORM_KONGREGATE)
        {
            Application.ExternalCall("kongregate.stats.submit", "HonorPoints", GameManager.Instance.LoginData.playerData.HonorPoints);
        }
    }
}
