/// <summary>
/// Localization service contract that returns a string for a tag.
/// </summary>
public interface LocalizationService
{
    string GetString(string tag);
}
