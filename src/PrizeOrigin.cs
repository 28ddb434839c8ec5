/// <summary>
/// Two values: None, which is the default zero value, and FromTrainingGrounds.
/// </summary>
public enum PrizeOrigin
{
	None,
	FromTrainingGrounds
}
