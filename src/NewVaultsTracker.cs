/*
 * NewTracker specialization that passes itself as the type argument and holds a private key
 * string.
 */
using UnityEngine;
public class NewVaultsTracker : NewTracker<NewVaultsTracker>
{
	private const string PLAYER_PREFS_ID = "KnownVaults";
}
