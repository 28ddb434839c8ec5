/// <summary>
/// Skybox choice for the camera director: none, fortress or custom.
/// </summary>
public enum CameraDirectorSkyboxType
{
    None = 0,
    Fortress = 1,
    Custom = 2
}
