/// <summary>
/// Energy-use modes on an int base: SinglePlayer (0) and Multiplayer (1).
/// </summary>
public enum QuestUseEnergyType : int
{
	SinglePlayer,
	Multiplayer
}
