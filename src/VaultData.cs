/// <summary>
/// An active vault: its template, id, and start and end server times.
/// </summary>
public class VaultData
{
    public const int CLIENT_EXPIRATION_AHEAD_OF_SERVER_TIME = 600;


    public int Id;
    public string VaultTemplateId;
    public int StartTime;
    public int EndTime;

    public VaultTemplateData Template;
}
