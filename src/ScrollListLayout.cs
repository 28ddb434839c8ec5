/// <summary>
/// Abstract ScrollList subtype adding an overridable OnDisable with an empty body.
/// </summary>
public abstract class ScrollListLayout<T> : ScrollList<T>
{
	public virtual void OnDisable()
	{
	}
}
