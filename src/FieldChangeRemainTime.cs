using System;

namespace naichilab
{
    /// <summary>
    /// 前回のフィールド変更から GetFieldChangeIntervalSeconds() 秒の間は、フィールドを変更できない
    /// </summary>
    public static class FieldChangeRemainTime
    {
        private static double RemainSeconds
        {
            get
            {
                var gameManager = GameManager.Instance;
                var unlockTime = gameManager.SaveData.LastFieldChanged().AddSeconds(gameManager.Setting.GetFieldChangeIntervalSeconds());
                return (unlockTime - DateTime.Now).TotalSeconds;
            }
        }

        public static bool IsLocked
        {
            get { return RemainSeconds > 0; }
        }

        /// <summary>
        /// 残り時間 "分:秒"（例 "4:05"）。ロックされていなければ "0:00"
        /// </summary>
        public static string GetRemainTimeText()
        {
            int seconds = (int)Math.Ceiling(Math.Max(0, RemainSeconds));
            return string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
        }
    }
}
