/// <summary>
/// Extension that writes one value into every element of an array in index order; an empty array is
/// left unchanged, and a null one throws on its Length.
/// </summary>
public static class ArrayExtensions
{
	public static void SetAll<T>(this T[] array, T value)
	{
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = value;
		}
	}
}
