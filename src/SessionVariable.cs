/// <summary>
/// Holds one Value; Create returns a new instance with Value at default(T).
/// </summary>
public class SessionVariable<T>
{
	public T Value;

	public static SessionVariable<T> Create(string name)
	{
		return new SessionVariable<T>();
	}
}
