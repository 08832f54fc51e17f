/*
 * Schedules and cancels local notifications through SimpleAndroidNotifications, and skips
 * scheduling when the saved notification setting is off.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

namespace naichilab
{
    /// <summary>
    /// ローカルPUSH通知の処理を一箇所にまとめる
    /// </summary>
    public class LocalNotifyController : MonoBehaviour
    {
        public void AddLocalPush(string title, string message, int sec)
        {
            // Logged before the setting check, so skipped requests are logged as well.
            MyLogger.Log("LocalNotifyController.AddLocalPush sec=" + sec.ToString());

            // 通知の鍵を参照して、disabledなら通知を行わない
            if (!GameManager.Instance.SaveData.EnableNotification)
            {
                return;
            }

            // Fires sec seconds from now, with a light blue accent color and a star icon.
            NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(sec), title, message, new Color(0, 0.6f, 1), NotificationIcon.Star);
        }

        public void CancelAllNotifications()
        {
            MyLogger.Log("LocalNotifyController.CancelAllNotifications()");
            NotificationManager.CancelAll();
        }
    }
}
