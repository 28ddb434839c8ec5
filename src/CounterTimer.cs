/// <summary>
/// Holds one float time, set by the constructor and freely writable afterwards.
/// </summary>
public class CounterTimer
{
	public float time;

	public CounterTimer(float time)
	{
		this.time = time;
	}
}
