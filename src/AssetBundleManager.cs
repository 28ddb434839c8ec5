using UnityEngine;
using System.Collections.Generic;
using static BlackLordInfo;
using DeterministicSimulation;

public class LoadRequest
{
    /// <summary>
    /// A list rather than a single delegate, so more than one callback can be attached to one
    /// request.
    /// </summary>
    public List<System.Action<bool, string, UnityEngine.AssetBundle>> callbacks;

    private string bundleId;
    private WWW www;
    private AssetBundleCreateRequest bundleCreateRequest;
    private string url;
    private AssetBundleManager manager;
    private bool started;

    public LoadRequest(AssetBundleManager manager, string bundleId)
    {
    }

    private void RetryDownload()
    {
	}

    public void StartDownload()
    {
    }

    public void Clear()
    {
    }
}

public class AssetBundleManager : MonoBehaviorSingleton<AssetBundleManager>
{
    /// <summary>
    /// Public const values are copied into calling assemblies at compile time. Changing them means
    /// rebuilding those assemblies too.
    /// </summary>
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
    /// Keyed by string, so each key maps to at most one loaded AssetBundle.
    /// </summary>
    private Dictionary<string, AssetBundle> loadedAssetBundles;
    private List<LoadRequest> pendingLoadRequests;

    private AssetsCRCDownloader crcsDownloader;
    private AssetsCRC crcs;

    protected override void Initialize ()
    {
	}

    /// <summary>
    /// The callback receives a bool, a string and the AssetBundle.
    /// </summary>
    public void LoadAssetBundle ( string bundleId, System.Action<bool, string, AssetBundle> callback)
    {
	}

    public void Update()
    {
    }

    private void UpdateCrcsDownloader()
    {
    }

    private void UpdatePendingLoadRequests()
    {
    }
}
