using UnityEngine;

public class AssetsCRCDownloader
{
    private WWW www;
    private AssetsCRC crcs;
    private string originalUrl;

    public AssetsCRCDownloader()
    {
    }

    public void StartDownload (string url)
    {
    }
}
