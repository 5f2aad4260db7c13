/// <summary>
/// Parses an ad list response into TWAdDataModel objects. A list mapper is given a handler bound to
/// "ad" elements, and that handler fills each model's fields as their closing elements are read.
/// BannerAdsList hands the mapped list to callers, or an empty list when nothing was mapped.
/// </summary>
public class AdManagerRequest : TWMonoXmlObjectServiceRequest<System.Collections.Generic.List<TWAdDataModel>> {
    #region MEMBERS
    private static string ELEM_AD = "ad";
    private static string ELEM_ID = "id";
    private static string ELEM_SONG_ID = "song_id";
    private static string ELEM_SHOW_PERCENT = "show_percent";
    private static string ELEM_SHOW_ONCE = "show_once";
    private static string ELEM_AD_TYPE = "ad_type";
    private static string ELEM_MESSAGE_BOX = "msg_box_txt";
    private static string ELEM_AD_CONTENT = "ad_content";
    private static string ELEM_AD_URL = "ad_url";
    private static string ELEM_YES_BUTTON = "yes_button";
    private static string ELEM_NO_BUTTON = "no_button";
    #endregion

    #region CONSTRUCTOR
    public AdManagerRequest(QuameVio.Service.ServiceRequestContent req)
        : base(req)
    {
        // The handler is bound to the "ad" element, so the mapped object is a list of
        // TWAdDataModel rather than a single model.
        SetMapper(new GenericMonoXmlListMapper<TWAdDataModel>(new AdDataModelContentHandler(ELEM_AD)));
    }
    #endregion

    #region PROPERTIES
    public System.Collections.Generic.List<TWAdDataModel> BannerAdsList
    {
        get
        {
            System.Collections.Generic.List<TWAdDataModel> item = MappedObject;
            // When nothing was mapped, a new empty list is built on every call, so callers need no
            // null check but any changes to that list are lost.
            return item != null ? item : new System.Collections.Generic.List<TWAdDataModel>();
        }
    }
    #endregion

    #region INTERNALCLASS

    internal class AdDataModelContentHandler : GenericMonoXmlObjectMapper<TWAdDataModel>
    {

        #region CONSTRUCTOR
        public AdDataModelContentHandler(string elemName) : base(elemName)
        {
        }
        #endregion

        #region  PROTECTED_FUNCTION
        /// <summary>
        /// Each closing element name is checked against the constants above, and names that do not
        /// match are ignored. For numeric and boolean fields a failed TryParse leaves the property
        /// at its previous value.
        /// </summary>
        protected override void DoSelfOnEndElement(string name)
        {
            if (name == ELEM_ID)
            {
                int value = 0;
                if (int.TryParse(GetElementContent(), out value))
                {
                    CurMappedObject.IdNum = value;
                }
            }
            else if (name == ELEM_SONG_ID)
            {
                int songId = 0;
                if (int.TryParse(GetElementContent(), out songId))
                {
                    CurMappedObject.SongId = songId;
                }
            }
            else if (name == ELEM_SHOW_PERCENT)
            {
                float showPercent = 0.0f;
                // Invariant culture means a dot is always the decimal separator, whatever the
                // device locale, so "12.5" parses to 12.5 and "12,5" fails.
                if (float.TryParse(GetElementContent(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out showPercent))
                {
                    CurMappedObject.ShowPercent = showPercent;
                }
            }
            else if (name == ELEM_SHOW_ONCE)
            {
                bool showOnce = false;

                // bool.TryParse accepts "true" or "false" in any letter case but not "1" or "0",
                // so "1" leaves ShowOnce unchanged.
                if (bool.TryParse(GetElementContent(), out showOnce))
                {
                    CurMappedObject.ShowOnce = showOnce;
                }
            }
            else if (name == ELEM_AD_TYPE)
            {
                int adType = 0;

                if (int.TryParse(GetElementContent(), out adType))
                {
                    // Codes 0 to 3 map to ticker, message box, web page and banner. Any other
                    // integer, including negatives, becomes REPORT_LINK (for example 7), while
                    // non-numeric text leaves AdType unchanged.
                    switch (adType)
                    {
                        case 0:
                            CurMappedObject.AdType = AdDataType.TICKER;
                            break;
                        case 1:
                            CurMappedObject.AdType = AdDataType.MESSAGE_BOX;
                            break;
                        case 2:
                            CurMappedObject.AdType = AdDataType.WEB_PAGE;
                            break;
                        case 3:
                            CurMappedObject.AdType = AdDataType.BANNER;
                            break;
                        default:
                            CurMappedObject.AdType = AdDataType.REPORT_LINK;
                            break;
                    }
                }
            }
            else if (name == ELEM_MESSAGE_BOX)
            {
                // Text fields are stored exactly as read, with no trimming or validation.
                CurMappedObject.MessageBoxText = GetElementContent();

            }
            else if (name == ELEM_AD_CONTENT)
            {
                CurMappedObject.AdContent = GetElementContent();
            }
            else if (name == ELEM_AD_URL)
            {
                CurMappedObject.AdUrl = GetElementContent();
            }
            else if (name == ELEM_YES_BUTTON)
            {
                CurMappedObject.YesButton = GetElementContent();
            }
            else if (name == ELEM_NO_BUTTON)
            {
                CurMappedObject.NoButton = GetElementContent();
            }
        }
        #endregion
    }
    #endregion
}
