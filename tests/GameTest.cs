using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One engine: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example anew with empty preferences and no network, and types commands into it.
public abstract class GameTest
{
    // Everything printed since the start
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
        Environment.SetEnvironmentVariable("WWW_HOST", null);
        Console.SetOut(output);
        Example.Start();
    }

    // What the commands printed
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Example.Command(command);
        }
        return output.ToString().Substring(from);
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static string Prefs
    {
        get { return File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS")); }
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // Splash, a flag (Turkish or English), a control scheme (touch or keyboard), then the menu.
    protected void ToMenu(bool bEnglish = false, bool bTouch = true)
    {
        Run("wait 4.1", bEnglish ? "click 1281 819" : "click 639 819", bTouch ? "click 960 637" : "click 960 837");
        Assert.Equal("Menu", Scene);
    }

    // To the menu, then Play, the five instructions, Play; every clown innocent.
    protected CH_GameManager ToGame(bool bEnglish = false, bool bTouch = true)
    {
        ToMenu(bEnglish, bTouch);
        return Play();
    }

    protected CH_GameManager Play()
    {
        Run("click 440 684", "click 1390 988", "click 1390 988", "click 1390 988", "click 1390 988", "click 1730 988", "wait 0.1");
        Assert.Equal("Game", Scene);
        CH_GameManager gm = Find<CH_GameManager>();
        foreach (CH_Clown clown in gm.clowns)
        {
            clown.bIsInnocent = true;
        }
        return gm;
    }

    // The one key left after the game manager's pick
    protected static CH_Key Key
    {
        get { return UnityEngine.Object.FindObjectsOfType<CH_Key>().Single(); }
    }

    // A server on loopback that answers 200 to every GET, named by WWW_HOST
    protected static void GoOnline()
    {
        HttpListener listener = new HttpListener();
        int port = new System.Random().Next(20000, 60000);
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
    }
}
