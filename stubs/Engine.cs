// Stand-in for the Unity engine (not Unity): time, input, application, debug, GUI, screen, assets, audio, animator, waits, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{

    public static class Time
    {
        internal static double clock;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Player.keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && Player.tapped;
        public static int touchCount => Player.tapped ? 1 : 0;
    }

    public static class Application
    {
        public static void Quit()
        {
            // Here Quit only saves prefs and sets a flag; in Unity it ends the player application.
            PlayerPrefs.Save();
            Player.HasQuit = true;
        }

        public static bool runInBackground { get; set; }
        /// <summary>
        /// Always false here, not read from the engine.
        /// </summary>
        public static bool isShowingSplashScreen => false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) => Player.labels.Add(text);
        /// <summary>
        /// Empty body here; Unity draws the texture.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        public static Color color { get; set; } = Color.white;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 and 480 dpi here unless set internally, not read from a device.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static float dpi { get; internal set; } = 480;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public static Texture2D whiteTexture { get; } = new Texture2D();
    }

    public class Sprite : Object { }
    public class ScriptableObject : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public List<AudioClip> OneShots { get; } = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => OneShots.Add(clip);
        /// <summary>
        /// The volume scale is ignored here, unlike Unity, which scales the one-shot's loudness by
        /// it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => OneShots.Add(clip);
    }

    public class Animator : Behaviour
    {
        public List<string> Triggers { get; } = new List<string>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void SetTrigger(string name) => Triggers.Add(name);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine
    {
        internal System.Collections.IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int resumeFrame;
        internal double until;
        internal Coroutine() { }

        internal bool Ready() =>
            Player.frame >= resumeFrame && Time.clock + 1e-6 >= until;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] types;
        public RequireComponent(Type requiredComponent) => types = new[] { requiredComponent };
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
