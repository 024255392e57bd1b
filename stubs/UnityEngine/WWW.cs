// Stand-in for the Unity engine: WWW (file:// reads the file, http:// and https:// make a real HTTP GET, or POST
// with a body; "jar:file://<apk>!/assets/<path>", the Android form of the streaming assets path, reads
// "<Application.streamingAssetsPath>/<path>"), and the Android Java bridge, which answers nothing and calls nobody.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : YieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> task;
        string failure;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            task = Fetch(url, postData);
        }
        public WWW(string url, WWWForm form) : this(url, form?.data) { }

        async Task<byte[]> Fetch(string address, byte[] postData)
        {
            try
            {
                if (address.StartsWith("jar:file://"))
                {
                    int bang = address.IndexOf("!/assets/", StringComparison.Ordinal);
                    string rest = bang < 0 ? address.Substring("jar:file://".Length) : address.Substring(bang + "!/assets/".Length);
                    return await File.ReadAllBytesAsync(Path.Combine(Application.streamingAssetsPath, rest));
                }
                if (address.StartsWith("file://"))
                    return await File.ReadAllBytesAsync(new Uri(address).LocalPath);
                if (address.StartsWith("http://") || address.StartsWith("https://"))
                {
                    using (HttpResponseMessage r = postData == null
                        ? await http.GetAsync(address)
                        : await http.PostAsync(address, new ByteArrayContent(postData)))
                    {
                        byte[] body = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                        return body;
                    }
                }
                if (File.Exists(address)) return await File.ReadAllBytesAsync(address);
                failure = "unsupported URL";
            }
            catch (Exception e)
            {
                failure = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + address : e.Message;
            }
            return null;
        }

        public string url { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        /// <summary>
        /// Progress jumps from 0 to 1 when the task completes, unlike Unity, where it reports the
        /// fraction downloaded so far.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        /// <summary>Null when the request succeeded (blocks until done, as reading a result early does in the engine).</summary>
        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return task.Result ?? new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        /// <summary>
        /// Always null in this stub, whatever was fetched, unlike Unity, which loads an asset
        /// bundle from the downloaded data.
        /// </summary>
        public AssetBundle assetBundle { get { return null; } }
        void Wait() { task.Wait(); }
        /// <summary>
        /// Does nothing here, so the fetch still runs to its end; in Unity, disposing aborts a
        /// request in progress and frees it.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace("+", " ")); }
    }

    public sealed class WWWForm
    {
        readonly StringBuilder body = new StringBuilder();
        public void AddField(string fieldName, string value)
        {
            if (body.Length > 0) body.Append('&');
            body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value));
        }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }
    }

    /// <summary>A Java object on a device that is not there: calls do nothing and answer the type's default
    /// (an inert AndroidJavaObject where one is asked for).</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Nothing<T>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Nothing<T>(); }
        public T Get<T>(string fieldName) { return Nothing<T>(); }
        public T GetStatic<T>(string fieldName) { return Nothing<T>(); }
        public void Set<T>(string fieldName, T value) { }
        public void SetStatic<T>(string fieldName, T value) { }
        public void Dispose() { }
        static T Nothing<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("null") : default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public delegate void AndroidJavaRunnable();
}
