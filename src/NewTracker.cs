/// <summary>
/// Keeps the ids the player has already seen.
/// </summary>
public class NewTracker<T> where T : NewTracker<T>
{
}
