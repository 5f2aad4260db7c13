/// <summary>
/// Scaling axis choices: uniform, vertical only or horizontal only.
/// </summary>
public enum DLLightScaleType{
	UNIFORM,
	VERTICAL,
	HORIZONTAL
}
