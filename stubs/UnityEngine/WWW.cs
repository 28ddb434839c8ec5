// Stand-in for Unity's WWW and AssetBundle: file addresses and addresses of this machine only;
// any other address fails with its error text, as on an offline device.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// A file is read inside the constructor, so isDone is already true on return, unlike Unity,
    /// which loads in the background.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task request;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Fail("Malformed URL: " + url);
            }
            else if (uri.IsFile)
            {
                if (File.Exists(uri.LocalPath))
                {
                    Succeed(File.ReadAllBytes(uri.LocalPath));
                }
                else
                {
                    Fail("Couldn't open file " + uri.LocalPath);
                }
            }
            else if (!uri.IsLoopback)
            {
                Fail("Could not resolve host: " + uri.Host);
            }
            else
            {
                request = Fetch(uri, postData);
            }
        }

        async Task Fetch(Uri uri, byte[] postData)
        {
            try
            {
                HttpResponseMessage response = postData == null
                    ? await client.GetAsync(uri)
                    : await client.PostAsync(uri, new ByteArrayContent(postData));
                byte[] body = await response.Content.ReadAsByteArrayAsync();
                if (response.IsSuccessStatusCode)
                {
                    Succeed(body);
                }
                else
                {
                    Fail((int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                Fail(e.Message);
            }
        }

        void Succeed(byte[] body)
        {
            bytes = body;
            text = System.Text.Encoding.UTF8.GetString(body);
            isDone = true;
        }

        void Fail(string message)
        {
            error = message;
            bytes = new byte[0];
            text = "";
            isDone = true;
        }

        public string url { get; private set; }
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public string text { get; private set; }
        public byte[] bytes { get; private set; }

        public Texture2D texture
        {
            get { return new Texture2D { data = bytes }; }
        }
    }

    // A bundle read from the bytes of its file, made at once.
    public class AssetBundle : Object
    {
        /// <summary>
        /// The bytes are ignored and an empty bundle comes back already done, unlike Unity, which
        /// builds the bundle from them over later frames.
        /// </summary>
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            request.assetBundle = new AssetBundle();
            request.isDone = true;
            return request;
        }
    }

    public class AssetBundleCreateRequest
    {
        public AssetBundle assetBundle { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
