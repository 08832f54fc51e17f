// Stand-in for the Unity engine (not Unity): Android Java bridge answering a few device questions, and local notifications.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        internal AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        const string UnityPlayer = "com.unity3d.player.UnityPlayer", AdSize = "com.google.android.gms.ads.AdSize";
        const string Activity = "android.app.Activity", Context = "android.content.Context";
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) : this(className, true)
        {
            // Only two class names construct here and any other throws, whereas Unity creates any
            // Java class present on the device.
            if (className != UnityPlayer && className != AdSize) throw new AndroidJavaException("no class " + className);
        }

        AndroidJavaObject(string className, bool device) => this.className = className;

        public T GetStatic<T>(string fieldName)
        {
            if (className == UnityPlayer && fieldName == "currentActivity") return As<T>(new AndroidJavaObject(Activity, true));
            if (className == AdSize && fieldName == "SMART_BANNER") return As<T>(new AndroidJavaObject(AdSize, true));
            throw new AndroidJavaException("no static field " + fieldName + " on " + className);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (className == Activity && methodName == "getApplicationContext") return As<T>(new AndroidJavaObject(Context, true));
            if (className == AdSize && methodName == "getHeightInPixels" && args.Length == 1 && args[0] is AndroidJavaObject c && c.className == Context)
            {
                // Height comes from Screen values here, not from Android; the defaults give 640
                // dp, a 50 dp banner and 150 pixels.
                float dp = Screen.height * 160f / Screen.dpi;
                int banner = dp <= 400 ? 32 : dp <= 720 ? 50 : 90;
                return As<T>((int)(banner * Screen.dpi / 160 + 0.5f));
            }
            throw new AndroidJavaException("no method " + methodName + " on " + className);
        }

        static T As<T>(object value) => value is T t ? t : throw new AndroidJavaException("wrong type " + typeof(T).Name);
        /// <summary>
        /// Does nothing here; Unity releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell,
        Star
    }

    public class PendingNotification
    {
        internal PendingNotification(DateTime due, string title, string message)
        {
            Due = due;
            Title = title;
            Message = message;
        }

        public DateTime Due { get; }
        public string Title { get; }
        public string Message { get; }
    }

    public static class NotificationManager
    {
        static readonly List<PendingNotification> pending = new List<PendingNotification>();
        static int lastId;
        public static IReadOnlyList<PendingNotification> Pending => pending;

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            pending.Add(new PendingNotification(DateTime.Now + delay, title, message));
            return ++lastId;
        }

        public static void CancelAll() => pending.Clear();

        internal static void Reset()
        {
            pending.Clear();
            lastId = 0;
        }
    }
}
