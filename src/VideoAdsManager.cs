/*
 * Drives the reward video button through IDougaButton. The controllable flag means the button is
 * out and usable; events count it down into view, and a tap clears the flag, resets the count and
 * starts the rewarded ad. The ad's end writes the reward bonus to save data and spawns it.
 * FrontUIManager.VideoAdsPlaying is true while the ad plays, with LoadVolume called after each
 * change.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 動画広告ボタン。イベントが EventCountToIn 回起きると現れ、押すと報酬動画を再生して報酬オーブを生成する。
    /// </summary>
    public class VideoAdsManager : MonoBehaviour, IVideoAdsManager
    {
        private const int EventCountToIn = 3;

        private IDougaButton button;
        private bool controllable;
        /// <summary>
        /// Reset to 3 only by a tap, not when the button appears.
        /// </summary>
        private int remainEventCount = EventCountToIn;

        public void SetDougaButton(IDougaButton button)
        {
            this.button = button;
            button.Reset();
            // A button that registers after the count was already reached is shown at once.
            if (controllable)
            {
                button.In();
            }
        }

        public void SetDougaButtonControllable(bool value)
        {
            controllable = value;
        }

        /// <summary>
        /// SetDougaButton must have been called first, since the button is used without a check.
        /// </summary>
        public void ImageVisible(bool visible)
        {
            if (visible)
            {
                button.ShowImage();
            }
            else
            {
                button.HideImage();
            }
        }

        public void EventCountDown()
        {
            // Ignored before a button is set and while it is out, so extra events are not banked
            // toward the next round.
            if (button == null || controllable)
            {
                return;
            }
            // Example: three events take 3 to 2, 1 and 0, and the button appears on the third.
            remainEventCount--;
            if (remainEventCount <= 0)
            {
                button.In();
                controllable = true;
            }
        }

        public void DougaButtonClickedCallback()
        {
            // Taps while hidden, or a second tap before it reappears, do nothing, so one reveal
            // plays at most one ad.
            if (!controllable)
            {
                return;
            }
            controllable = false;
            remainEventCount = EventCountToIn;
            button.Out();

            var gameManager = GameManager.Instance;
            gameManager.FrontUIManager.VideoAdsPlaying = true;
            gameManager.LoadVolume();
            gameManager.AdMob.ShowRewardVideo(OnRewardVideoEnded);
        }

        private void OnRewardVideoEnded()
        {
            var gameManager = GameManager.Instance;
            // Overwrites the reward key rather than adding to it; the key matches what
            // OrbGeneratorManager builds for RewardBonus, so the next call spawns up to the reward
            // cap and zeroes it.
            gameManager.SaveData.CurrentOrb("OrbGenerator_RewardBonus_Bonus", gameManager.Setting.GetOrbBonus_Reward());
            gameManager.OrbGenerator.GenerateUpToLastSaved();
            gameManager.FrontUIManager.VideoAdsPlaying = false;
            gameManager.LoadVolume();
        }
    }
}
