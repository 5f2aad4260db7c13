
/// <summary>
/// Maps one song element, whose name is given to the constructor, into a fresh TWSongModel: each
/// end tag of a known child element sets one field from its text, and other element names leave the
/// song unchanged. Validation reports an error for songs missing a title or marked inactive, which
/// catches partial entries from a cut-off response.
/// </summary>
public class SongXmlObjectMapper : GenericMonoXmlObjectMapper<SongModel> {
    private const string ELEM_STREAMING_SAMPLE_URL = "streaming_sample_url";
	
	
	private const string ELEM_PACK = "pack";
	private const string ELEM_PACK_ITEM = "pack_item";
	private const string ELEM_ARTIST_NAME = "artist_name";
	private const string ELEM_PACK_NAME = "pack_name";
	private const string ELEM_SONG_NAME = "song_name";
	private const string ELEM_CREDIT = "credit";
	private const string ELEM_SONG_ID = "song_id";
    private const string ELEM_IMAGE_URL = "image_url";
	private const string ELEM_RANK = "rank";
	private const string ELEM_RELEASE_DATE = "release_date";
	private const string ELEM_ACTIVE = "active";
	private const string ELEM_OWNED = "owned";

    public SongXmlObjectMapper(string elemName)
        : base(elemName)
    {
    }

    /// <summary>
    /// Called before each song so no field from a previous song carries over; the pack mapper
    /// resets it at every pack_item.
    /// </summary>
    public override void Reset() 
	{
        CurMappedObject = new TWSongModel();
    }

    public override bool IsMappedObectValid(out string error) 
	{
        error = null;
        // Check if the basic object is valid.
        if (!base.IsMappedObectValid(out error)) 
		{
            // nope; don't need to go any further.
            return false;
        }

        SongModel song = CurMappedObject;

        // This shouldn't ever happen...
        if (song == null) 
		{
            error = "Song is null";
            return false;
        }
        
		// This is important. We might get a partial (invalid) 
		// song model due to network connectivity; let's make sure
        // we have a title -- the most critical bit.
        if (song.Title == null) 
		{
            error = "Song title is null";
            return false;
        }
		
		// Finally make sure the song is active
		if (!song.IsSongActive) 
		{
			error = "Song is inactive";
			return false;
		}
		
        return true;
    }

    protected override void DoSelfOnEndElement(string name) 
    {
        TWSongModel song = CurMappedObject as TWSongModel;
        if (name == ELEM_ARTIST_NAME) 
        {
            song.Artist = GetElementContent();
        }
        else if (name == ELEM_SONG_NAME) 
        {
            song.Title = GetElementContent();
        }
        else if (name == ELEM_SONG_ID) 
        {
            song.Id = GetElementContent();
        }
		else if (name == ELEM_STREAMING_SAMPLE_URL)	
		{
			song.StreamingSampleUrl = GetElementContent();
		}
        else if (name == ELEM_IMAGE_URL) 
        {
            song.ThumbnailImageUrl = GetElementContent();
        }
        else if (name == ELEM_OWNED) 
        {
            song.IsOwned = TWUtils.ParseBool(GetElementContent());
        }
		else if (name == ELEM_RANK) 
		{
			// Rank falls back to -1 when the text can't be parsed.
			song.Rank = TWUtils.ParseInt(GetElementContent(), -1);
		}
		else if (name == ELEM_ACTIVE)
		{
			// true is passed as the fallback, so unparseable active text keeps the song active and
			// it passes validation.
			song.IsSongActive = TWUtils.ParseBool(GetElementContent(), true);
		}
    }

}
