/// <summary>
/// Logging helper that forwards a message to UnityEngine.Debug.Log.
/// </summary>
public static class ConsoleLog
{
    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }
}
