/// <summary>
/// Genre notification code, with FILTER set explicitly to 1.
/// </summary>
public enum GenreNotifications
{
    FILTER = 1,
}
