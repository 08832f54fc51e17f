/*
 * Implements ISaveData over Unity PlayerPrefs, one key per value. Booleans are stored as ints,
 * nonzero meaning true, and dates as invariant-culture strings; a missing or unparsable date gives
 * a per-field default. Both writes call Stamp, and the only explicit PlayerPrefs.Save here runs
 * when the app goes to the background.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// PlayerPrefs に保存するセーブデータ。日時は "yyyy/MM/dd HH:mm:ss"（端末の時刻）で保存する。
    /// </summary>
    public class SaveData : MonoBehaviour, ISaveData
    {
        /// <summary>
        /// インスペクタで立てると GameManager がデバッグ設定で起動する
        /// </summary>
        public bool ForceDebug = false;

        private const string DateFormat = "yyyy/MM/dd HH:mm:ss";

        public DateTime LastUpdated()
        {
            // With no stamp or a malformed one, the current time is returned rather than a past
            // value.
            return ReadDate("LastUpdated", DateTime.Now);
        }

        public int CurrentOrb(string key)
        {
            // An unknown key reads as 0, which GenerateUpToLastSaved treats as nothing owed.
            return PlayerPrefs.GetInt(key, 0);
        }

        public void CurrentOrb(string key, int number)
        {
            PlayerPrefs.SetInt(key, number);
            Stamp();
        }

        public bool EnableBGM
        {
            // BGM, SE, notifications and Japanese all read as on until a value is stored; this
            // class has no setters for them.
            get { return ReadBool("EnableBGM", true); }
        }

        public bool EnableSE
        {
            get { return ReadBool("EnableSE", true); }
        }

        public bool EnableNotification
        {
            get { return ReadBool("EnableNotification", true); }
        }

        public bool IsJapanese
        {
            get { return ReadBool("IsJapanese", true); }
        }

        public CharacterId CharacterId()
        {
            // Stored as the enum's int value and cast back as is; the default is c11_Tamago.
            return (CharacterId)PlayerPrefs.GetInt("CharacterId", (int)naichilab.CharacterId.c11_Tamago);
        }

        public int ClearCount
        {
            get { return PlayerPrefs.GetInt("ClearCount", 0); }
        }

        public ReviewStatus ReviewStatus()
        {
            // Defaults to ReviewStatus.None when never stored.
            return (ReviewStatus)PlayerPrefs.GetInt("ReviewStatus", (int)naichilab.ReviewStatus.None);
        }

        public bool TutorialOdekakeDone()
        {
            return ReadBool("TutorialOdekakeDone", false);
        }

        public void TutorialOdekakeDone(bool value)
        {
            PlayerPrefs.SetInt("TutorialOdekakeDone", value ? 1 : 0);
            Stamp();
        }

        public int PossessionOrb()
        {
            // Read-only here; compared with the evolution requirement by
            // SceneSwitcher.UpdateEvoInfo.
            return PlayerPrefs.GetInt("PossessionOrb", 0);
        }

        public DateTime LastFieldChanged()
        {
            // DateTime.MinValue when never stored or unparsable, which is earlier than any real
            // time.
            return ReadDate("LastFieldChanged", DateTime.MinValue);
        }

        /// <summary>
        /// バックグラウンドに移るときに最終更新日時を記録して保存する
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            // Runs only on going to the background; resuming passes false and does nothing.
            if (pauseStatus)
            {
                Stamp();
                PlayerPrefs.Save();
            }
        }

        private void Stamp()
        {
            // Invariant culture keeps separators and digits fixed on any device locale, so
            // ReadDate's exact parse matches; HH is 24-hour and fractions of a second are dropped.
            PlayerPrefs.SetString("LastUpdated", DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
        }

        private static bool ReadBool(string key, bool defaultValue)
        {
            // Example: default true reads a missing key as 1, giving true; a stored 0 gives false.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        private static DateTime ReadDate(string key, DateTime defaultValue)
        {
            DateTime value;
            // An empty string or text in any other format fails the exact parse and yields the
            // default.
            if (DateTime.TryParseExact(PlayerPrefs.GetString(key, ""), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
