using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 報酬動画広告を再生し、最後まで見られたら呼び出し元に知らせる
    /// </summary>
    public class AdMob : MonoBehaviour
    {
        [SerializeField] private string RewardVideoUnitId = "reward-video";

        private Action onRewarded;

        private void Awake()
        {
            RewardBasedVideoAd.Instance.OnAdRewarded += OnAdRewarded;
        }

        public void ShowRewardVideo(Action onRewarded)
        {
            this.onRewarded = onRewarded;
            if (!RewardBasedVideoAd.Instance.IsLoaded())
            {
                RewardBasedVideoAd.Instance.LoadAd(RewardVideoUnitId);
            }
            RewardBasedVideoAd.Instance.Show();
        }

        private void OnAdRewarded(object sender, Reward reward)
        {
            var callback = onRewarded;
            onRewarded = null;
            if (callback != null)
            {
                callback();
            }
        }
    }
}
