/*
 * Loads asset bundles by id over the network and caches each one once it has been made.
 * LoadAssetBundle answers at once from the cache. Otherwise it joins or creates a pending
 * LoadRequest for that id, so callers asking for the same id share one download. Each frame,
 * Update works only while requests are pending: it first fetches the checksum list from the
 * bundles address, and only once that list exists does it step each pending request, dropping
 * those that report they are done. A request downloads, checks the bytes against the list, builds
 * the bundle from memory, then calls its callbacks with the bundle or with the download's error.
 */
using UnityEngine;
using System.Collections.Generic;
using static BlackLordInfo;
using DeterministicSimulation;

/// <summary>
/// One bundle's download; callbacks holds every caller waiting for this id, and Finish runs them in
/// the order they were added.
/// </summary>
public class LoadRequest
{
    public List<System.Action<bool, string, UnityEngine.AssetBundle>> callbacks;

    private string bundleId;
    private WWW www;
    private AssetBundleCreateRequest bundleCreateRequest;
    private string url;
    private AssetBundleManager manager;
    private bool started;

    public LoadRequest(AssetBundleManager manager, string bundleId)
    {
        this.manager = manager;
        this.bundleId = bundleId;
        callbacks = new List<System.Action<bool, string, UnityEngine.AssetBundle>>();
    }

    /// <summary>
    /// Reuses the url that StartDownload stored, so it only works after StartDownload has run.
    /// </summary>
    private void RetryDownload()
    {
        www = new WWW(url);
	}

    public void StartDownload()
    {
        // Example: an address ending in "android/" with id "ui" gives a url ending in
        // "android/ui.unity3d", the same name the checksum check looks up.
        url = manager.BundlesAddress + bundleId + AssetBundleManager.BUNDLE_SUFFIX;
        www = new WWW(url);
        started = true;
    }

    public string BundleId
    {
        get { return bundleId; }
    }

    /// <summary>
    /// Downloads, checks the bundle against its checksum (a mismatch downloads it again) and makes the
    /// bundle; true once the callbacks have had the bundle or the download's error.
    /// </summary>
    public bool Update()
    {
        // The download starts on the first Update, not at construction, and the manager only calls
        // Update once the checksum list is in.
        if (!started)
            StartDownload();
        if (!www.isDone)
            return false;
        if (www.error != null)
            return Finish(false, www.error, null);
        if (bundleCreateRequest == null)
        {
            // Check passes for a name missing from the list, so only listed bundles can fail; a
            // mismatch discards the bytes and starts another download of the same url.
            if (manager.Crcs.Check(bundleId + AssetBundleManager.BUNDLE_SUFFIX, www.bytes))
                bundleCreateRequest = AssetBundle.CreateFromMemory(www.bytes);
            else
                RetryDownload();
            // False here in both branches: bundle creation or the new download is polled on later
            // frames.
            return false;
        }
        // The && short-circuits, so Finish runs only after creation is done, and its true tells
        // the manager to drop this request.
        return bundleCreateRequest.isDone && Finish(true, null, bundleCreateRequest.assetBundle);
    }

    private bool Finish(bool ok, string error, AssetBundle bundle)
    {
        foreach (System.Action<bool, string, AssetBundle> callback in callbacks)
            callback(ok, error, bundle);
        // Emptying callbacks after they have run means each caller is called once for this
        // request.
        Clear();
        return true;
    }

    public void Clear()
    {
        callbacks.Clear();
        www = null;
        bundleCreateRequest = null;
    }
}

public class AssetBundleManager : MonoBehaviorSingleton<AssetBundleManager>
{
    public const string BUNDLE_SUFFIX = ".unity3d";
    public const string CRCS_FILE_NAME = "crcs.txt";

    private const string IOS_SUFFIX = "ios";
    private const string ANDROID_SUFFIX = "android";
    private const string WEB_PLAYER_SUFFIX = "web";

    /*
        bundle root address means address where assets bundles are located
    */
    /*DEBUG*/public BackendSelector beSelector;
    /*DEBUG*/public AssetBundleManagerEditorMode editorMode;
    /*DEBUG*/public string bundleRootAddressiOS;
    /*DEBUG*/public string bundleRootAddressAndroid;
    /*DEBUG*/public string bundleRootAddressKongregate;
    /*DEBUG*/public string bundleRootAddressElse;
    /*DEBUG*/public string bundleRootAddressDev;
    /*DEBUG*/public string bundleRootAddressQA;
    /*DEBUG*/public string bundleRootAddressSandbox;

    /// <summary>
    /// Made bundles by id; filled only by the callback that each new request registers first.
    /// </summary>
    private Dictionary<string, AssetBundle> loadedAssetBundles;
    /// <summary>
    /// Holds at most one request per bundle id, because LoadAssetBundle reuses a pending request
    /// with the same id.
    /// </summary>
    private List<LoadRequest> pendingLoadRequests;

    private AssetsCRCDownloader crcsDownloader;
    private AssetsCRC crcs;

    /// <summary>
    /// LoadAssetBundle and Update both use these collections, so they depend on this having run
    /// first.
    /// </summary>
    protected override void Initialize ()
    {
        loadedAssetBundles = new Dictionary<string, AssetBundle>();
        pendingLoadRequests = new List<LoadRequest>();
	}

    /// <summary>
    /// The root address the selector picks, in the folder of the current platform's bundles.
    /// </summary>
    public string BundlesAddress
    {
        get
        {
            string platform = PlatformManager.CurrentPlatform;
            // The selector picks the root, then a platform folder follows: "ios/" on iOS,
            // "android/" on Android, "web/" for any other platform.
            return SelectAddress(beSelector, bundleRootAddressiOS, bundleRootAddressAndroid, bundleRootAddressKongregate, bundleRootAddressElse, bundleRootAddressDev, bundleRootAddressQA, bundleRootAddressSandbox)
                + (platform == PlatformType.PLATFORM_IOS ? IOS_SUFFIX : platform == PlatformType.PLATFORM_ANDROID ? ANDROID_SUFFIX : WEB_PLAYER_SUFFIX) + "/";
        }
    }

    public AssetsCRC Crcs
    {
        get { return crcs; }
    }

    public void LoadAssetBundle ( string bundleId, System.Action<bool, string, AssetBundle> callback)
    {
        AssetBundle bundle;
        if (loadedAssetBundles.TryGetValue(bundleId, out bundle))
        {
            callback(true, null, bundle);
            return;
        }
        LoadRequest request = pendingLoadRequests.Find(pending => pending.BundleId == bundleId);
        if (request == null)
        {
            request = new LoadRequest(this, bundleId);
            // Added before the caller's callback, so the cache is filled before any caller runs; a
            // failed load caches nothing, and a later call starts a new request.
            request.callbacks.Add((ok, error, loaded) => { if (ok) loadedAssetBundles[bundleId] = loaded; });
            pendingLoadRequests.Add(request);
        }
        request.callbacks.Add(callback);
    }

    public void Update()
    {
        // Nothing is fetched, not even the checksum list, until the first bundle is requested.
        if (pendingLoadRequests.Count > 0)
        {
            UpdateCrcsDownloader();
            UpdatePendingLoadRequests();
        }
    }

    private void UpdateCrcsDownloader()
    {
        if (crcsDownloader == null)
        {
            crcsDownloader = new AssetsCRCDownloader();
            // The list is fetched once for the manager, from the address at that moment; later
            // frames only poll it.
            crcsDownloader.StartDownload(BundlesAddress + CRCS_FILE_NAME);
        }
        // crcs stays null until the list has been read, because the downloader returns null until
        // then.
        crcs = crcsDownloader.Update();
    }

    private void UpdatePendingLoadRequests()
    {
        // Until the list arrives, requests are not stepped, so their downloads have not started.
        if (crcs == null)
            return;
        // Loops over a copy because finished requests are removed from the list inside the loop.
        foreach (LoadRequest request in pendingLoadRequests.ToArray())
        {
            if (request.Update())
                pendingLoadRequests.Remove(request);
        }
    }
}
