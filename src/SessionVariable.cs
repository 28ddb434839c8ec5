public class SessionVariable<T>
{
	public static SessionVariable<T> Create(string name)
	{
		return new SessionVariable<T>();
	}
}
