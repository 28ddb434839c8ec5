/// <summary>
/// Target platforms with fixed numeric values; UNKNOWN is 999, set apart from the rest.
/// </summary>
public enum BLPlatform
{
    IOS = 0,
    ANDROID = 1,
    KINDLE = 2,
    KONGREGATE = 3,
    MAC = 4,
    WEB = 5,
    WIN8 = 6,
    WP8 = 7,
    PSVITA = 8,
    UNKNOWN = 999
}
