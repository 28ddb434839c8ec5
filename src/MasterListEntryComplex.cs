/*
 * Serializable MasterListEntry subtype adding nothing beyond the inherited Id.
 */
using System;

[Serializable]
public class MasterListEntryComplex : MasterListEntry
{
}
