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
        crcs = new Dictionary<string, UInt32>();
    }
    public void AddCRC(string fileName, UInt32 crc) { crcs[fileName] = crc; }

    /// <summary>
    /// A file the list does not name has nothing to match; a named one matches its CRC-32.
    /// </summary>
    public bool Check(string fileName, byte[] data)
    {
        UInt32 crc;
        if (!crcs.TryGetValue(fileName, out crc))
            return true;
        UInt32 computed = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            computed ^= b;
            for (int i = 0; i < 8; i++)
                computed = (computed >> 1) ^ (0xEDB88320 & (UInt32)(-(int)(computed & 1)));
        }
        return ~computed == crc;
    }
}
