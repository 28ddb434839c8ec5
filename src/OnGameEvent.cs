/// <summary>
/// Handler signature taking the sender as an object and a GameEvent.
/// </summary>
public delegate void OnGameEvent(object sender, GameEvent e);
