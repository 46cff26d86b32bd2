// Stand-in for Unity's UnityEngine.Application, Screen, SystemInfo, Resources and friends (engine host): values the host sets, scene loads by name.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

    public static class Application
    {
        static string persistentPath = Path.Combine(Path.GetTempPath(), "UnityEngineHost");
        /// <summary>
        /// A settable field defaulting to Android; in Unity it is read-only and reports the running
        /// platform.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string streamingAssetsPath = Path.Combine(Path.GetTempPath(), "UnityEngineHost", "StreamingAssets");
        public static string persistentDataPath
        {
            get { return persistentPath; }
            // Settable here, unlike Unity's read-only property, and each set invalidates
            // PlayerPrefs.
            set { persistentPath = value; PlayerPrefs.Invalidate(); }
        }
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate = -1;
        public static string version = "1.0";

        public static string loadedLevelName { get; internal set; } = "";
        public static bool isLoadingLevel { get { return EngineHost.Loading; } }

        public static void LoadLevel(string name) { EngineHost.QueueLoad(name, false); }
        public static void LoadLevelAdditive(string name) { EngineHost.QueueLoad(name, true); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.QueueLoad(name, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return EngineHost.QueueLoad(name, true); }

        /// <summary>
        /// Only logged; Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Unity closes the player; here Quit only raises the host's flag and sends
            // OnApplicationQuit to each object not yet destroyed.
            EngineHost.QuitRequested = true;
            foreach (GameObject go in EngineHost.Objects.ToArray()) if (!go.destroyed) EngineHost.Send(go, "OnApplicationQuit", null);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed until changed, whereas Unity reports the real screen size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static bool fullScreen = true;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int SystemSetting = -2;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class SystemInfo
    {
        public static string deviceModel = "EngineHost";
        public static string operatingSystem = Environment.OSVersion.ToString();
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return EngineHost.GetResource(path); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = EngineHost.GetResource(path);
            return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(string name, byte[] bytes) { this.name = name; data = bytes ?? new byte[0]; }
        public byte[] bytes { get { return data; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
    }

    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    internal class LocalUser : ILocalUser
    {
        public string id { get { return ""; } }
        public string userName { get { return ""; } }
        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Social.localUser.Authenticate: sign-in services are not available");
            if (callback != null) EngineHost.Post(() => callback(false));
        }
    }
}

namespace UnityEngine.UI { static class UsingOnly { } }
