// Stand-in for the Unity engine (not Unity): a plain rewarded-video ad service whose video plays on the frame clock.
using System;

namespace GoogleMobileAds.Api
{

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        bool loaded;
        double played;
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        public float VideoSeconds = 5;
        public bool IsPlaying { get; private set; }
        /// <summary>
        /// Loading succeeds at once here and ignores the unit id; the Google Mobile Ads plugin
        /// loads asynchronously and can fail.
        /// </summary>
        public void LoadAd(string adUnitId) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded || IsPlaying) return;
            IsPlaying = true;
            played = 0;
        }

        internal void Advance(float seconds)
        {
            if (!IsPlaying) return;
            played += seconds;
            if (played + 1e-6 < VideoSeconds) return;
            IsPlaying = false;
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward());
        }

        internal static void Reset() => Instance = new RewardBasedVideoAd();
    }
}
