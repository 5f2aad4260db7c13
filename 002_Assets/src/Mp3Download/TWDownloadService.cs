/// <summary>
/// Concrete implementation of the TW Download Webservice.
/// </summary>
public class TWDownloadService : DownloadService
{
    /**
     * Webservice Fields
     */
    public static string GET_DOWNLOAD_URL_XML = "getDownloadUrlXML";
    
    /// <summary>
    /// Generate a request to get the urls of the files comprising a song pack and all of its songs.
    /// </summary>
    public override GetPackDownloadUrlsRequest GetPackDownloadUrls(string uuid, string packId)
    {
        // All three requests use the same endpoint; the parameters tell pack, song and preview
        // requests apart.
        TWRequestBuilder request = new TWRequestBuilder(GET_DOWNLOAD_URL_XML).AddParam(TWParam.UUID, uuid).AddParam(TWParam.PACK_ID, packId);
        return new GetPackDownloadUrlsRequest(request.Execute());
    }
    
    /// <summary>
    /// Generate a request to get the urls of the files comprising a song.
    /// </summary>
    public override GetSongDownloadUrlsRequest GetSongDownloadUrls(string uuid, string songId)
    {
        TWRequestBuilder request = new TWRequestBuilder(GET_DOWNLOAD_URL_XML).AddParam(TWParam.UUID, uuid).AddParam(TWParam.SONG_ID, songId);
        return new GetSongDownloadUrlsRequest(request.Execute());
    }
    
    public override GetSongDownloadUrlsPreviewRequest GetPreviewSongDownloadUrlsRequest(string songId)
    {
        // A preview is flagged with IS_SAMPLE and sent without a UUID.
        TWRequestBuilder request = new TWRequestBuilder(GET_DOWNLOAD_URL_XML).AddParam(TWParam.IS_SAMPLE, "true").AddParam(TWParam.SONG_ID, songId);
        return new GetSongDownloadUrlsPreviewRequest(request.Execute());
    }
}
