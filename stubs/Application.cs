// Stand-in of Unity's Application, PlayerPrefs, WWW and SceneManager. PlayerPrefs live in a text
// file (environment variable PLAYERPREFS); WWW asks only this machine (WWW_HOST); no browser, no
// screenshot is taken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            EngineHost.bQuit = true;
        }

        public static void CaptureScreenshot(string filename, int superSize)
        {
            Console.WriteLine("CaptureScreenshot " + filename + " x" + superSize);
        }
    }

    // A line a key: the key, a tab, the value.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
        }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key, null), out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    // A real HTTP GET, to this machine only: the address's host is replaced by WWW_HOST. Unset,
    // the request fails at once, as with no network. The request is done before the yield, so
    // Dispose has nothing left to release.
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        public string error { get; private set; }

        public WWW(string url)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (string.IsNullOrEmpty(host))
            {
                error = "No network (WWW_HOST is not set)";
                return;
            }
            try
            {
                Uri local = new Uri("http://" + host + new Uri(url).PathAndQuery);
                using (HttpResponseMessage answer = client.Send(new HttpRequestMessage(HttpMethod.Get, local)))
                {
                    error = answer.IsSuccessStatusCode ? null : (int)answer.StatusCode + " " + answer.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            EngineHost.sQueuedScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.sScene };
        }
    }
}
