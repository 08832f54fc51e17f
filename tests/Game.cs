using System;
using System.IO;
using System.Linq;
using naichilab.Example;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace naichilab.Tests
{
    /// <summary>Starts the game through the example's host and drives it with its commands.</summary>
    public static class Game
    {
        /// <summary>
        /// Tests prepend this to a save; without it, a save with CharacterId=42 opens the
        /// TutorialOdekake dialog.
        /// </summary>
        public const string Done = "TutorialOdekakeDone=1\n";

        public static GameManager Manager
        {
            get { return GameManager.Instance; }
        }

        public static void Start(string prefs, bool logo = false, Windows window = Windows.Field, bool debug = false, bool forceDebug = false)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, prefs);
            Host.RealTime = false;
            Host.Start(file, logo, window, debug, forceDebug);
        }

        public static void Run(params string[] commands)
        {
            Array.ForEach(commands, c => Host.Run(c));
        }

        public static Windows Window()
        {
            return Manager.SceneSwitcher.GetCurrentWindow();
        }

        public static string Dialogs()
        {
            return string.Join(",", Manager.SceneSwitcher.GetCurrentDialogs());
        }

        public static string Text(string name)
        {
            return GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
        }

        public static Image Img(string name)
        {
            return GameObject.Find(name).GetComponent<Image>();
        }

        public static bool Pressable(string name)
        {
            return GameObject.Find(name).GetComponent<Button>().interactable;
        }

        public static bool Active(string name)
        {
            return GameObject.Find(name) != null;
        }

        public static AudioSource Bgm()
        {
            return BgmManager.Instance.GetComponent<AudioSource>();
        }

        /// <summary>A prefs date the given seconds ago.</summary>
        public static string Ago(double seconds)
        {
            // Uses local time: Ago(2) called at 10:00:05 gives that day's date with 10:00:03.
            return DateTime.Now.AddSeconds(-seconds).ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
