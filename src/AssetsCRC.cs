using System.Collections.Generic;
using System;

public class AssetsCRC
{
    /// <summary>
    /// One UInt32 checksum per file name. As a Dictionary, each name can hold only one entry.
    /// </summary>
    private Dictionary<string, UInt32> crcs;
    public AssetsCRC()
    {
    }
    public void AddCRC(string fileName, UInt32 crc) { }
}
