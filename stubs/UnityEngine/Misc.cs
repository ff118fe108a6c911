// Stand-in for Unity's Time, Application, Screen, Input, Debug, PlayerPrefs, WWW, JsonUtility, renderers, particles, audio and SceneManager (plain stand-in: values kept, devices logged).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UnityEngine
{
    // Virtual time: each frame lasts 1 / Application.targetFrameRate (60 when unset).
    public static class Time
    {
        public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); } }
        public static float time { get { return (float)EngineHost.time; } }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public enum SystemLanguage { Chinese, Danish, English, German, Japanese, Korean, Swedish, Thai, ChineseSimplified, ChineseTraditional }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is fixed at Android, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        // The machine's locale (LANG, e.g. zh_CN.UTF-8); English when it names none of these.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
                // In SystemLanguage's order: Chinese, Danish, English, German, Japanese, Korean, Swedish, Thai.
                int i = Array.IndexOf(new[] { "zh", "da", "en", "de", "ja", "ko", "sv", "th" }, lang.Split('_', '.')[0]);
                return i < 0 ? SystemLanguage.English : (SystemLanguage)i;
            }
        }
        /// <summary>
        /// This is fixed at local-network reachability, whereas Unity reports the device's real
        /// connection state, including NotReachable.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>
        /// The URL is only logged, whereas Unity opens it in the system browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum KeyCode { Space, A, D, S, W }

    // Keys and the mouse position are set through EngineHost.SetKey / SetMousePosition.
    public static class Input
    {
        public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
        public static bool GetKey(KeyCode key) { return EngineHost.keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return EngineHost.keysUp.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Errors go to standard output exactly like Log, whereas Unity records them as error-level
        /// log entries.
        /// </summary>
        public static void LogError(object message) { Log(message); }
    }

    // Kept in PlayerPrefs.json in the save folder, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(EngineHost.SaveDir, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Data
        {
            get
            {
                string f = FilePath;
                if (loadedFrom != f)
                {
                    loadedFrom = f;
                    data = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
                }
                return data;
            }
        }

        internal static void Forget() { loadedFrom = null; }

        static void Write() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static int GetInt(string key)
        {
            string v;
            return Data.TryGetValue(key, out v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : 0;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Data.TryGetValue(key, out v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }

        public static void SetInt(string key, int value) { Data[key] = "i:" + value; Write(); }
        public static void SetString(string key, string value) { Data[key] = "s:" + value; Write(); }
        public static void DeleteAll() { Data.Clear(); Write(); }
        public static void Save() { Write(); }
    }

    // A real HTTP GET (through http_proxy when set). Yielding it waits until the request has ended.
    public class WWW : CustomYieldInstruction
    {
        readonly Task<byte[]> task;
        byte[] m_Bytes;
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
            HttpClientHandler handler = new HttpClientHandler();
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
            if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
            HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            task = client.GetByteArrayAsync(url);
        }

        void Finish()
        {
            if (m_Bytes != null) return;
            try { m_Bytes = task.Result; }
            catch (AggregateException) { m_Bytes = new byte[0]; }
        }

        /// <summary>
        /// Finish blocks the calling thread until the request ends, whereas Unity keeps a WWW yield
        /// pending across frames without blocking.
        /// </summary>
        public override bool keepWaiting { get { Finish(); return false; } }
        public string text { get { Finish(); return Encoding.UTF8.GetString(m_Bytes); } }
        /// <summary>
        /// The bytes are fetched but never decoded, so this is always an empty 0 by 0 texture named
        /// after the URL, whereas Unity decodes the downloaded image.
        /// </summary>
        public Texture2D texture { get { Finish(); return new Texture2D(0, 0) { name = url }; } }
    }

    // Hands on to System.Text.Json with public fields included.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = JsonNumberHandling.AllowReadingFromString };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public class Renderer : Component
    {
        Material m_Material;

        public bool enabled { get; set; } = true;
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
    }

    public class TrailRenderer : Renderer
    {
        /// <summary>
        /// The empty body leaves nothing cleared, whereas Unity's Clear removes every point of the
        /// trail.
        /// </summary>
        public void Clear() { }
    }

    // Plays for `duration` seconds of virtual time after Play.
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        double stopAt = -1;

        public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.stopAt = EngineHost.time + p.duration; }

        public bool IsAlive(bool withChildren)
        {
            if (EngineHost.time < stopAt) return true;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (EngineHost.time < p.stopAt) return true;
            return false;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The clip is only logged and volume is ignored, whereas Unity plays the clip through a
        /// temporary AudioSource at the given position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Debug.Log("PlayClipAtPoint " + ((object)clip != null ? clip.name : "null") + " " + position);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The load happens at the end of the frame: roots not kept by DontDestroyOnLoad are destroyed,
    // then EngineHost.SceneBuilder builds the scene.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { EngineHost.RequestScene(sceneBuildIndex, null); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            EngineHost.RequestScene(sceneBuildIndex, op);
            return op;
        }
    }
}
