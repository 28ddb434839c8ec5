/*
 * NewTracker specialization that passes itself as the type argument and holds a private key
 * string.
 */
using UnityEngine;
public class NewQuestsTracker : NewTracker<NewQuestsTracker>
{
	private const string PLAYER_PREFS_ID = "KnonwQuests";
}
