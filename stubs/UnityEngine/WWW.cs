// Stand-in for Unity's WWW and AssetBundle: local files and this machine's addresses only.
namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
            this.url = url;
        }

        public string url { get; private set; }
        public bool isDone { get; internal set; }
        public string error { get; internal set; }
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    public class AssetBundle : Object
    {
    }

    public class AssetBundleCreateRequest
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}
