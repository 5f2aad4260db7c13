/*
 * Gets a song's file URLs from the download service, optionally after buying the pack that holds
 * the song, then queues the song and downloads its timeline XML and MP3 one job at a time, parsing
 * the timeline and adding the result to the song library. Each public entry point runs a coroutine
 * that ends in QueueDownload, which calls NextDownload to start ProcessDownloadQueue unless one
 * stamped itself active within the last two frames. Cancel stops every coroutine and puts the
 * active job back at the head; resume requests interrupted songs again. It also builds thumbnail
 * loaders.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// Concrete implementation of the QuavoVel Download model.
/// </summary>
public class TWDownloadModel : MonoBehaviour, DownloadModel
{
    /// <summary>
    /// Maximum 'n' songs we can download simultaneously.
    /// </summary>
    private const int DOWNLOAD_CAP = 5;


    /// <summary>
    /// Record of the last frame at which we were downloading mp3s.
    /// </summary>
    private int m_lastActiveDownloadFrame;


    /// <summary>
    /// The current download.
    /// </summary>
    private DownloadJob m_activeDownload;


    /// <summary>
    /// List of downloads awaiting completion.  Locked to prevent concurrent
    /// modification.
    /// </summary>
    private List<DownloadJob> m_downloadQueue = new List<DownloadJob>();

    /// <summary>
    /// Songs whose URLs are being requested or that are being purchased, and those of them that a
    /// cancel stopped, to request again on resume.
    /// </summary>
    private HashSet<SongModel> m_verifyingSongs = new HashSet<SongModel>();
    /// <summary>
    /// Filled only by CancelDownloadsInProgress and emptied by ResumeDownloadsInProgress, which
    /// calls DownloadSong on each entry.
    /// </summary>
    private HashSet<SongModel> m_cancelledVerifyingSongs = new HashSet<SongModel>();

    /// <summary>
    /// Lists the active job's song first, then each queued job's song in queue order, skipping null
    /// jobs and null songs; it reads only m_activeDownload and m_downloadQueue.
    /// </summary>
    public List<SongModel> VerifyingQueuedAndDownloadingSongs
    {
        get
        {
            List<SongModel> ret = new List<SongModel>();
            // Keyed by song Id, so when two jobs carry songs with the same Id only the first one
            // met is added to the list.
            Dictionary<string, SongModel> setOfSongModels = new Dictionary<string, SongModel>();
            // Uses the same lock as every queue edit, so the list is read in one consistent state.
            lock(m_downloadQueue)
            {
                if (m_activeDownload != null)
                {
                    SongModel song = m_activeDownload.SongModel;
                    if (song != null) 
                    {
                        ret.Add(song);
                        setOfSongModels[song.Id] = song;
                    }
                }
                foreach (DownloadJob queuedDownload in m_downloadQueue)
                {
                    if (queuedDownload == null) continue;
                    SongModel song = queuedDownload.SongModel;
                    if (song != null && (!setOfSongModels.ContainsKey(song.Id)))
                    {
                        ret.Add(song);
                        setOfSongModels[song.Id] = song;
                    }
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Queue a download.
    /// </summary>
    /// <param name="songUrls">is the set of generated URL</param>
    private void QueueDownload(SongDownloadUrlsDTO songUrls, SongModel songModel, bool IsPreview)
    {
        DownloadJob newDownload = new DownloadJob(songUrls, songModel, IsPreview);
        newDownload.IsDone = false;
        
        // The song shows QUEUED before its job is added to the queue.
        songModel.UpdateDownloadState(DownloadState.QUEUED);

        lock (m_downloadQueue)
        {
            m_downloadQueue.Add(newDownload);
        }

        // If a processor is already running it will reach this job, because it checks the queue
        // again after each download.
        NextDownload();
    }

    #region DownloadModel Interface
    /// <summary>
    /// Send the request required to download song assets.
    /// </summary>
    /// <param name="songModel">The song to download.</param>
    public void DownloadAssets(SongModel songModel)
    {
        // Recorded so a cancel during the URL request can retry it on resume; previews are not
        // recorded, so a cancel drops them.
        m_verifyingSongs.Add(songModel);
        StartCoroutine(DownloadUrlsThenQueue(songModel, false));
    }

    /// <summary>
    /// Send the request required to download preview song assets.
    /// </summary>
    /// <param name="songModel">The preview song to download.</param>
    public void DownloadAssetsForPreview(SongModel songModel)
    {
        StartCoroutine(DownloadUrlsThenQueue(songModel, true));
    }

    /// <summary>
    /// Send the request required to purchase the given song and then download assets.
    /// </summary>
    /// <param name="songModel">The song to be purchased and downloaded.</param>
    public void PurchaseAndDownloadFreeSong(SongModel songModel)
    {
        Debug.Log("[" + Time.time + "] - " + this.GetType() + "::PurchaseAndDownloadFreeSong() ID:"+songModel.Id);
        m_verifyingSongs.Add(songModel);
        // Runs the purchase and then the URL request inside one coroutine, so a cancel can stop it
        // at any step.
        StartCoroutine(PurchaseSongThenDownload(songModel));
    }

    /// <summary>
    /// StopAllCoroutines halts every coroutine started on this component: URL requests, purchases,
    /// the queue processor with its current Download, and the thumbnail loaders made by
    /// CreateThumbnailLoader, which run their coroutines here.
    /// </summary>
    public void CancelDownloadsInProgress()
    {
        StopAllCoroutines();
        // Songs stay in this set after their request ends, so only those still VERIFYING are kept;
        // a song already QUEUED or DOWNLOADED is dropped and is not requested again.
        m_verifyingSongs.RemoveWhere(s => s.DownloadState != DownloadState.VERIFYING);
        // A union rather than an assignment, so songs from an earlier cancel that have not yet
        // been resumed are kept.
        m_cancelledVerifyingSongs.UnionWith(m_verifyingSongs);
        m_verifyingSongs.Clear();
        lock (m_downloadQueue)
        {
            // Cancel the active WWW request so that we can queue up the songModel for download again.
            if (m_activeDownload != null)
            {
                // Cancel disposes both requests and sets DOWNLOAD_MISSING, so QUEUED has to be set
                // after it.
                m_activeDownload.Cancel();
                // Inserted at the head so this job runs first once the queue restarts.
                m_downloadQueue.Insert(0, m_activeDownload);
                m_activeDownload.SongModel.UpdateDownloadState(DownloadState.QUEUED);
                m_activeDownload = null;
            }
        }
    }

    /// <summary>
    /// Each song is requested again through its own DownloadSong; NextDownload then restarts the
    /// processor for any jobs a cancel put back in the queue.
    /// </summary>
    public void ResumeDownloadsInProgress()
    {
        foreach (SongModel song in m_cancelledVerifyingSongs)
        {
            song.DownloadSong();
        }
        // Cleared after the loop, not inside it, because changing a HashSet while enumerating it
        // throws.
        m_cancelledVerifyingSongs.Clear();
        NextDownload();
    }
    #endregion

    /// <summary>
    /// Checks reachability, loads the store if needed, finds the pack that holds the song, buys it,
    /// marks the song owned and then follows the same URL-and-queue path as DownloadAssets.
    /// </summary>
    private IEnumerator PurchaseSongThenDownload(SongModel songModel)
    {
        if (!ServiceLocator.Get.GetService<NetworkAccessModel> ().CheckAndUpdateNetworkReachability ()) {
            songModel.HandleDownloadError (new SongDownloadError (ErrorType.NO_NETWORK, "No internet"));
            yield break;
        }
        
        // Ensure package model is loaded
        StoreModel storeModel = ServiceLocator.Get.GetService<StoreModel>();
        if (!(storeModel.IsLoaded))
        {
            // Waits for the load to finish; IsLoaded is tested again below because the load can
            // end without loading.
            yield return StartCoroutine(storeModel.LoadCoroutine());
        }
        SongPackModel songPack = null;
        if ((storeModel.IsLoaded) && ((songPack = storeModel.GetSongPackFromSongID(songModel.Id)) != null))
        {
            // The whole pack is bought by Id; VERIFYING is set before the purchase runs, so a
            // cancel during it keeps the song for resume.
            PurchaseRequest purchaseReq = ServiceLocator.Get.GetService<StoreService>().PurchasePack (AccountModel.UUID, songPack.Id);
            songModel.UpdateDownloadState(DownloadState.VERIFYING);
            yield return StartCoroutine(purchaseReq.Execute(this));
            if (purchaseReq.Succcess)
            {
                songModel.IsOwned = true;
                // Waited on, so this coroutine ends only after the URLs are fetched and the song
                // is queued or has an error.
                yield return StartCoroutine(DownloadUrlsThenQueue(songModel, false));
            }
            else
            {
                songModel.HandleDownloadError(new SongDownloadError(purchaseReq.ErrorType, purchaseReq.Error)); 
            }
        }
        else
        {
            // Reached both when the store still isn't loaded and when no pack contains the song.
            songModel.HandleDownloadError(new SongDownloadError(ErrorType.DATA, "Unable to load song pack for song " + songModel.Title + " [" + songModel.Id + "]")); 
        }
    }

    
    /// <summary>
    /// A thumbnail image loader which generated its own GetURLs Request and extracts the thumbnail URL from it.
    /// </summary>
    internal class TWSongThumbnailLoader : TTLoader<Texture2D>
    {
        /// <summary>
        /// Runs this loader's coroutines; CreateThumbnailLoader passes the download model, so that
        /// model's StopAllCoroutines also stops them.
        /// </summary>
        private MonoBehaviour m_coroutineMgr;
        private string m_songId;
        private string m_uuid;
        private DownloadService m_downloadService;
        /// <summary>
        /// Set by DispatchResult on any failure; nothing here clears it.
        /// </summary>
        bool m_error;
        Texture2D m_loadedObject;

        public TWSongThumbnailLoader(string songId, string uuid, DownloadService downloadService, MonoBehaviour coroutineMgr)
        {
            m_songId = songId;
            m_uuid = uuid;
            m_downloadService = downloadService;
            m_coroutineMgr = coroutineMgr;
        }
        public event TTLoaderEventHandler<Texture2D> LoadSucceeded;

        public event TTLoaderEventHandler<Texture2D> LoadFailed;

        /// <summary>
        /// Returns at once; the result arrives later through LoadSucceeded or LoadFailed.
        /// </summary>
        public void LoadObject()
        {
            m_coroutineMgr.StartCoroutine(ColoadObject());
        }

        /// <summary>
        /// Nulling the field after Destroy makes a second call do nothing.
        /// </summary>
        public void DestroyLoadedObject()
        {
            if (m_loadedObject != null)
            {
                GameObject.Destroy(m_loadedObject);
                m_loadedObject = null;
            }
        }

        private IEnumerator ColoadObject()
        {
            // Wait to prevent errors, see: http://forum.unity3d.com/threads/false-wwwerror-error-getting-request-header-when-using-plugin.165367/
            yield return new WaitForEndOfFrame();
            // Fetches the full, non-preview URL set for this account just to read its thumbnail
            // URL.
            GetSongDownloadUrlsRequest songUrlsReq = m_downloadService.GetSongDownloadUrls(m_uuid, m_songId);
            yield return m_coroutineMgr.StartCoroutine(songUrlsReq.Execute(m_coroutineMgr));
            // A request error, missing URLs or a missing thumbnail URL each fire LoadFailed.
            if (songUrlsReq.IsError || songUrlsReq.DownloadUrls == null || songUrlsReq.DownloadUrls.ThumbnailImageUrl == null)
            {
                Debug.Log("TWDownloadModel::DownloadUrlsThenThumbnail: error downloading urls for songId '" + m_songId + "': '" + songUrlsReq.Error + "'");
                DispatchResult(false);
            }
            else
            {
                // Create a loader to attempt to download the thumbnail image.
                DirectoryInfo thumbnailDir = new DirectoryInfo(Application.temporaryCachePath + "/Thumbnails");
                // The directory is created before a file inside it is given to the inner loader.
                if (!thumbnailDir.Exists) { thumbnailDir.Create(); }
                FileInfo thumbnailFile = new FileInfo(ThumbnailFilePath);
                // The inner loader's result comes back through OnLoadSucceeded or OnLoadFailed,
                // which relay it as this loader's own events.
                TTWWWLoader<Texture2D> thumbnailLoader = new TTWWWLoader<Texture2D>(songUrlsReq.DownloadUrls.ThumbnailImageUrl, m_coroutineMgr, thumbnailFile, true);
                thumbnailLoader.LoadSucceeded += OnLoadSucceeded;
                thumbnailLoader.LoadFailed += OnLoadFailed;
                thumbnailLoader.LoadObject();
            }
        }

        private string ThumbnailFilePath
        {
            get
            {
                // For example, song Id 42 gives temporaryCachePath + "/Thumbnails/42.png".
                return Application.temporaryCachePath + "/Thumbnails/" + m_songId + ".png";
            }
        }

        private void OnLoadFailed(object sender, TTLoaderEventArgs<Texture2D> args)
        {
            Debug.Log("[" + Time.time + "] " + this.GetType() + "::DownloadUrlsThenThumbnail: load failed!");
            DispatchResult(false);
        }

        private void OnLoadSucceeded(object sender, TTLoaderEventArgs<Texture2D> args)
        {
            // The texture is taken from the inner loader; a null texture is dispatched as a
            // failure.
            m_loadedObject = args.Loader.LoadedObject;
            if (m_loadedObject == null)
            {
                Debug.Log("[" + Time.time + "] " + this.GetType() + "::DownloadUrlsThenThumbnail: load success!");
                DispatchResult(false);
            }
            else
            {
                DispatchResult(true);
            }
        }
        
        /// <summary>
        /// Listeners get this loader as both sender and event argument, so they read LoadedObject
        /// and IsError from it; with no subscribers only the error flag changes.
        /// </summary>
        protected void DispatchResult(bool success)
        {
            if (!success)
            {
                m_error = true;
                if (LoadFailed != null)
                {
                    LoadFailed(this, new TTLoaderEventArgs<Texture2D>(this));
                }
            }
            else if (LoadSucceeded != null)
            {
                LoadSucceeded(this, new TTLoaderEventArgs<Texture2D>(this));
            }
        }

        public bool IsError
        {
            get
            {
                return m_error;
            }
        }

        public Texture2D LoadedObject
        {
            get
            {
                return m_loadedObject;
            }
        }
    }

    /// <summary>
    /// Generate an IThumbnailLoader implementation which will download the appropriate thumbnail.
    /// </summary>
    public TTLoader<Texture2D> CreateThumbnailLoader(SongModel songModel)
    {
        // Passes this component as the coroutine host, so the loader's work lives and dies with
        // this model's coroutines.
        return new TWSongThumbnailLoader(songModel.Id, AccountModel.UUID, ServiceLocator.Get.GetService<DownloadService>(), this);
    }
    
    /// <summary>
    /// Called after we have downloaded all URLS required to download the given song.  The next step is to download everything
    /// else.
    /// </summary>
    private IEnumerator DownloadUrlsThenQueue(SongModel songModel, bool IsForPreview)
    {

        // Checked before VERIFYING is set, so a no-network error never puts the song in the retry
        // set kept by a cancel.
        if (!ServiceLocator.Get.GetService<NetworkAccessModel> ().CheckAndUpdateNetworkReachability ()) {
            songModel.HandleDownloadError (new SongDownloadError (ErrorType.NO_NETWORK, "No internet"));
            yield break;
        }
        
        // A song in this state when a cancel comes is kept for ResumeDownloadsInProgress.
        songModel.UpdateDownloadState(DownloadState.VERIFYING);
        // Preview URLs are requested without the account UUID; both branches then handle an error,
        // missing URLs and success the same way.
        if (IsForPreview)
        {
            GetSongDownloadUrlsPreviewRequest songUrlsReq = ServiceLocator.Get.GetService<DownloadService>().GetPreviewSongDownloadUrlsRequest(songModel.Id);
            yield return StartCoroutine(songUrlsReq.Execute(this));
            if (songUrlsReq.IsError == true)
            {
                Debug.Log("TWDownloadModel::DownloadUrlsThenQueue: error downloading urls for songId '" + songModel.Id + "': '" + songUrlsReq.Error + "', reqUrl='"+songUrlsReq.Url+"\n"+songUrlsReq.ResponseText);
                songModel.HandleDownloadError(new SongDownloadError(songUrlsReq.ErrorType, songUrlsReq.Error));
            }
            else if (songUrlsReq.DownloadUrls != null)
            {
                Debug.Log("TWDownloadModel::DownloadUrlsThenQueue - Queued. SongId = "+songUrlsReq.DownloadUrls.SongId+", Mp3Url = "+songUrlsReq.DownloadUrls.Mp3Url+", ThumbnailImageUrl = "+songUrlsReq.DownloadUrls.ThumbnailImageUrl+", TimelineXmlUrl = "+songUrlsReq.DownloadUrls.TimelineXmlUrl);
                QueueDownload(songUrlsReq.DownloadUrls, songModel, IsForPreview);
            }
            else
            {
                Debug.Log("[" + Time.time + "] - TWDownloadModel::DownloadUrlsThenQueue() - Managed Object is null.");
                songModel.HandleDownloadError(new SongDownloadError(ErrorType.DATA, "Invalid URLs"));
            }
        }
        else
        {
            GetSongDownloadUrlsRequest songUrlsReq = ServiceLocator.Get.GetService<DownloadService>().GetSongDownloadUrls(AccountModel.UUID, songModel.Id);
            yield return StartCoroutine(songUrlsReq.Execute(this));
            if (songUrlsReq.IsError == true)
            {
                Debug.Log("TWDownloadModel::DownloadUrlsThenQueue: error downloading urls for songId '" + songModel.Id + "': '" + songUrlsReq.Error + "', reqUrl='"+songUrlsReq.Url+"\n"+songUrlsReq.ResponseText);
                songModel.HandleDownloadError(new SongDownloadError(songUrlsReq.ErrorType, songUrlsReq.Error));
            }
            else if (songUrlsReq.DownloadUrls != null)
            {
                Debug.Log("TWDownloadModel::DownloadUrlsThenQueue - Queued. SongId = "+songUrlsReq.DownloadUrls.SongId+", Mp3Url = "+songUrlsReq.DownloadUrls.Mp3Url+", ThumbnailImageUrl = "+songUrlsReq.DownloadUrls.ThumbnailImageUrl+", TimelineXmlUrl = "+songUrlsReq.DownloadUrls.TimelineXmlUrl);
                QueueDownload(songUrlsReq.DownloadUrls, songModel, IsForPreview);
            }
            else
            {
                Debug.Log("[" + Time.time + "] - TWDownloadModel::DownloadUrlsThenQueue() - Managed Object is null.");
                songModel.HandleDownloadError(new SongDownloadError(ErrorType.DATA, "Invalid URLs"));
            }
        }
    }

    /// <summary>
    /// Takes jobs from the head one at a time and checks the queue again after each, so jobs added
    /// during a download are run by this same processor.
    /// </summary>
    private IEnumerator ProcessDownloadQueue()
    {
        bool complete = false;
        while (!complete)
        {
            DownloadJob job = null;
            lock (m_downloadQueue)
            {
                if (m_downloadQueue.Count > 0)
                {
                    job = m_downloadQueue[0];
                    m_downloadQueue.RemoveAt(0);
                }
            }
            if (job != null)
            {
                // The job is taken under the lock but run outside it, so QueueDownload can add
                // jobs meanwhile.
                yield return StartCoroutine(Download(job));
            }
            lock (m_downloadQueue)
            {
                if (m_downloadQueue.Count == 0)
                {
                    complete = true;
                    // Setting the stamp three frames back makes IsDownloadQueueActive false at
                    // once: at frame 100 the stamp becomes 97 and 100 - 97 = 3 > 2, so a
                    // QueueDownload in that same frame starts a new processor.
                    m_lastActiveDownloadFrame = Time.frameCount - 3;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns true if there is a download process doing downloads.
    /// </summary>
    private bool IsDownloadQueueActive()
    {
        // True when the stamp is at most two frames old: a stamp of 100 reads as active in frames
        // 100 to 102 and inactive from 103. Download refreshes it each frame while it waits on a
        // request.
        return Time.frameCount - m_lastActiveDownloadFrame <= 2;
    }

    private void MarkDownloadQueueActive()
    {
        m_lastActiveDownloadFrame = Time.frameCount;
    }

    private IEnumerator Download(DownloadJob job)
    {
        // Stamped before the first yield, so a NextDownload later in this frame does not start a
        // second processor.
        MarkDownloadQueueActive();

        job.SongModel.UpdateDownloadState(DownloadState.DOWNLOADING);

        // Track our active download.
        m_activeDownload = job;

        string timelineXmlUrl = job.SongUrls.TimelineXmlUrl;
        job.TimelineDownloadWWW = new WWW(timelineXmlUrl);
        // The null test stops the loop once Cancel has nulled and disposed the request.
        while (job.TimelineDownloadWWW != null && !job.TimelineDownloadWWW.isDone)
        {
            // NOTE:  Assumes XML/TIMELINE download does not take significant time...consider updating later.
            float pct = (job.TimelineDownloadWWW.progress) / 2f;
            job.SongModel.UpdateDownloadProgress(pct);
            yield return new WaitForEndOfFrame();
            MarkDownloadQueueActive();
        }
        // A null request means the job was cancelled; Cancel has already set the song's state, so
        // the coroutine just ends.
        if (job.TimelineDownloadWWW == null) { yield break; }

        if (job.TimelineDownloadWWW.error != null)
        {
            Debug.Log("TWDownloadModel::Download: error downloading url '" + timelineXmlUrl + "'");
            // Cancel disposes both requests and sets DOWNLOAD_MISSING before the error is passed
            // to the song.
            job.Cancel();
            job.SongModel.HandleDownloadError(new SongDownloadError(ErrorType.NO_NETWORK, "Song data download failed"));
            m_activeDownload = null;
            yield break;
        }

        // Attemp to parse the timeline data
        SongModel songModel = job.SongModel;
        // A new parser for each download, because its Error, GamePlayData and SongLength are read
        // after ReadTo and passed on to AddSong.
        SongDataParser songParser = ServiceLocator.Get.GetService<SongDataParserFactory>().NewParserInstance();
        // ReadTo fills the song model from the timeline text and returns false when parsing fails.
        if (!songParser.ReadTo(songModel, new StringReader(job.TimelineDownloadWWW.text)))
        {
            Debug.Log("TWDownloadModel::Download: error parsing song data from url '" + timelineXmlUrl + "': " + songParser.Error + ", xml='" + job.TimelineDownloadWWW.text + "'");
            job.SongModel.HandleDownloadError(new SongDownloadError(ErrorType.DATA, "Downloaded song data is invalid"));
            job.Cancel();
            m_activeDownload = null;
            yield break;
        }
        
        // NOTE:  We skip the image (it's downloaded on demand later), and just download the MP3 now.
        string mp3Url = job.SongUrls.Mp3Url;
        // The MP3 is requested only after the timeline has parsed.
        job.MP3DownloadWWW = new WWW(mp3Url);
        while (job.MP3DownloadWWW != null && !job.MP3DownloadWWW.isDone)
        {
            // NOTE:  Assumes XML/TIMELINE download does not take significant time...consider updating later.
            float pct = 0.5f + job.MP3DownloadWWW.progress / 2f;
            job.SongModel.UpdateDownloadProgress(pct);
            yield return new WaitForEndOfFrame();
            MarkDownloadQueueActive();
        }
        // Unlike the timeline step, a null MP3 request is reported to the song as a failed
        // download.
        if (job.MP3DownloadWWW == null || job.MP3DownloadWWW.error != null)
        {
            Debug.Log("TWDownloadModel::Download: error downloading url '" + mp3Url + "'");
            if (job != null)
            {
                job.SongModel.HandleDownloadError(new SongDownloadError(ErrorType.NO_NETWORK, "Song mp3 download failed"));
                job.Cancel();
            }
            m_activeDownload = null;
            yield break;
        }

        // Add song to the library.
        ServiceLocator.Get.GetService<SongLibraryModel>().AddSong(songModel, job.TimelineDownloadWWW.text, job.MP3DownloadWWW.bytes, songParser.GamePlayData, songParser.SongLength, job.IsPreview);

        // Cleanup download
        job.Cancel();

        // Cleanup
        m_activeDownload = null;
        // Cancel above has just set DOWNLOAD_MISSING while freeing the requests, so DOWNLOADED has
        // to be set after it to be the final state.
        songModel.UpdateDownloadState(DownloadState.DOWNLOADED);
    }

    /// <summary>
    /// Starts a processor only when none has stamped itself within two frames; otherwise the
    /// running one picks the new job up.
    /// </summary>
    private void NextDownload()
    {
        lock (m_downloadQueue)
        {
            if (!IsDownloadQueueActive())
            {
                StartCoroutine(ProcessDownloadQueue());
            }
        }
    }

    /// <value>The account model.</value>
    private AccountModel AccountModel
    {
        // Fetched from the service locator on each access rather than cached.
        get
        {
            return ServiceLocator.Get.GetService<AccountModel>();
        }
    }

    /// <summary>
    /// Holds one song's URLs, its preview flag and the two requests in flight; Cancel also serves
    /// as the normal cleanup after a successful download.
    /// </summary>
    internal class DownloadJob
    {
        private bool m_isComplete;
        private SongDownloadUrlsDTO m_songUrls;
        private SongModel m_songModel;
        private bool m_IsPreview;
        
        public DownloadJob(SongDownloadUrlsDTO songUrls, SongModel songModel, bool bIsPreview)
        {
            m_songUrls = songUrls;
            m_songModel = songModel;
            m_IsPreview = bIsPreview;
        }

        /// <summary>
        /// Each request is moved to a local and its property nulled before Dispose, so the Download
        /// loops, which test for null, stop reading it; a second call disposes nothing.
        /// </summary>
        public void Cancel()
        {
            WWW timelineDownload = TimelineDownloadWWW;
            TimelineDownloadWWW = null;
            if (timelineDownload != null) 
            {
                timelineDownload.Dispose();
            }
            
            WWW mp3Download = MP3DownloadWWW;
            MP3DownloadWWW = null;
            if (mp3Download != null)
            {
                mp3Download.Dispose();
            }

            // Runs on every call, including after a successful download, so callers that need
            // another state must set it after Cancel.
            m_songModel.UpdateDownloadState(DownloadState.DOWNLOAD_MISSING);
        }
        
        /// <summary>
        /// The download's WWW object
        /// </summary>
        public WWW TimelineDownloadWWW { get; set; }
        
        /// <summary>
        /// The download's WWW object
        /// </summary>
        public WWW MP3DownloadWWW { get; set; }
        
        /// <summary>
        /// Returns true if the download was completed (or has been cancelled)
        /// </summary>
        public bool IsDone
        {
            get
            {
                return (m_isComplete);
            }
            set
            {
                m_isComplete = value;
            }
        }

        /// <summary>
        /// Passed to AddSong so the library can tell a preview from a full download.
        /// </summary>
        public bool IsPreview
        {
            get
            {
                return m_IsPreview;
            }
            set
            {
                m_IsPreview = value;
            }
        }

        public SongModel SongModel
        {
            get
            {
                return m_songModel;
            }
        }

        public SongDownloadUrlsDTO SongUrls
        {
            get
            {
                return m_songUrls;
            }
        }
    }
}
