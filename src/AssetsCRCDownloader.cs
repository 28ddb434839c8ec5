using System;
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
        originalUrl = url;
        www = new WWW(url);
    }

    /// <summary>
    /// The list once read, a "file checksum" pair a line; null until then, and a failed download
    /// starts again.
    /// </summary>
    public AssetsCRC Update()
    {
        if (crcs == null && www.isDone)
        {
            if (www.error != null)
            {
                StartDownload(originalUrl);
                return null;
            }
            crcs = new AssetsCRC();
            foreach (string line in www.text.Split('\n'))
            {
                string[] pair = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (pair.Length == 2)
                    crcs.AddCRC(pair[0], UInt32.Parse(pair[1]));
            }
        }
        return crcs;
    }
}
