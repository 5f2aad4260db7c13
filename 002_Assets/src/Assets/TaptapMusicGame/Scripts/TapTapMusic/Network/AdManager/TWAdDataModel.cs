/// <summary>
/// Holds one ad's settings as parsed from the ad list response: ID, song ID, show percent,
/// show-once flag, ad type, and the text, content and URL fields. ToString joins every field into
/// one line for logging.
/// </summary>
public class TWAdDataModel : AdDataModel
{
    #region PROPERTIES

    public int IdNum { get; set; }

    public int SongId { get; set; }

    public float ShowPercent { get; set; }

    public bool ShowOnce { get; set; }

    public AdDataType AdType { get; set; }

    public string MessageBoxText { get; set; }

    public string AdContent { get; set; }

    public string AdUrl { get; set; }

    public string YesButton { get; set; }

    public string NoButton { get; set; }
    #endregion PROPERTIES

    #region FUNCTION
    /// <summary>
    /// Formats the object into a readable text.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents the current <see cref="TWAdDataModel"/>.
    /// </returns>
    public override string ToString()
    {
        // Null string fields print as empty text, because string concatenation treats null as
        // empty.
        return "AdInfo: Id - " + IdNum + ", SongId - " + SongId + ", Show Percent - " + ShowPercent
                        + ", ShowOnce - " + ShowOnce + ", AdType - " + AdType.ToString() + ", messageBox - " + MessageBoxText
                        + ", Ad_Content - " + AdContent + ", Ad_url - " + AdUrl + ", YesButton - " + YesButton + ", NoButton - " + NoButton;

    }
    #endregion
}
