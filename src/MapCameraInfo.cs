/// <summary>
/// Class with no fields or methods; instances carry no data.
/// </summary>
public class MapCameraInfo
{
}
