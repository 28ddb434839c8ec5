/// <summary>
/// Shader LOD levels at 1000 to 4000, each 100 times the matching Quality value, for example HIGH
/// 30 to SHADER_HIGH 3000.
/// </summary>
public enum ShaderQualityLOD
{
	SHADER_LOW = 1000,
	SHADER_STANDARD = 2000,
	SHADER_HIGH = 3000,
	SHADER_ULTRA = 4000
}
