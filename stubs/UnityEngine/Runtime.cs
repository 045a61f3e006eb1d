// Stand-in for the Unity engine (UnityEngine.dll): input, time, chance, logging, saved values,
// the application and downloads (WWW fetches for real: http(s) and file://).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Each key the stub does not define is ignored.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), pending = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this in-memory dictionary, so they are lost when the program exits,
        /// unlike Unity, which stores them on disk.
        /// </summary>
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Always false in this stub, even where Unity would report true inside its editor.
        /// </summary>
        public static bool isEditor => false;
        public static string loadedLevelName;

        public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>
        /// The stub only prints the address, unlike Unity, which opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        /// <summary>
        /// No scene is loaded here: root objects without the keep flag are destroyed and the name
        /// is recorded, while Unity builds the new scene's objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (var go in Engine.objects.FindAll(o => o.transform.parent == null && !o.keep)) Engine.Destroy(go);
            loadedLevelName = name;
        }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Task task;
        byte[] bytes;
        public string error;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile) bytes = File.ReadAllBytes(uri.LocalPath);
                else task = Fetch(uri);
            }
            catch (Exception e) { error = e.Message; }
        }

        async Task Fetch(Uri uri)
        {
            try
            {
                var answer = await client.GetAsync(uri);
                if ((int)answer.StatusCode >= 400) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                else bytes = await answer.Content.ReadAsByteArrayAsync();
            }
            catch (Exception e) { error = e.Message; }
        }

        internal bool isDone => task == null || task.IsCompleted;
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);

        /// <summary>
        /// Pixels are never decoded: a PNG gives a texture sized from its header, and any other
        /// data, including JPG, gives 8x8, unlike Unity, which decodes JPG and PNG images.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                bool png = bytes != null && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
            }
        }

        int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
    }
}
