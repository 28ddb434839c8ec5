using System.Collections.Generic;

/// <summary>
/// Ordered id to value pairs read from a master list (resource amounts, building levels, ...).
/// </summary>
public class KeyValueCollection : Dictionary<string, string>
{
}
