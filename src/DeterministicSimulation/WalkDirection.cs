namespace DeterministicSimulation
{
	/// <summary>
	/// Explicit values: Forward is 0 and Backward is 1.
	/// </summary>
	public enum WalkDirection
	{
		Forward = 0,
		Backward = 1
	}
}
