using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// BGM を Resources/BGM から再生する。音量は Update で TargetVolume へ（停止中は 0 へ）
    /// TimeToFade 秒かけて移る。
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class BgmManager : SingletonMonoBehaviour<BgmManager>
    {
        public float TargetVolume { get; set; } = 1;

        /// <summary>
        /// 音量 0 から 1 までのフェードにかける秒数
        /// </summary>
        public float TimeToFade { get; set; } = 1;

        private AudioSource audioSource;
        private bool stopping;

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        /// <summary>
        /// 同じ曲の再生中ならそのまま続け、別の曲なら音量 0 からフェードインする
        /// </summary>
        public void Play(string name, bool loop)
        {
            var clip = Resources.Load<AudioClip>("BGM/" + name);
            if (!stopping && audioSource.isPlaying && audioSource.clip != null && audioSource.clip.name == clip.name)
            {
                return;
            }
            stopping = false;
            audioSource.clip = clip;
            audioSource.loop = loop;
            audioSource.volume = 0;
            audioSource.Play();
        }

        public void Stop()
        {
            stopping = true;
        }

        public void SetVolumeImmediately()
        {
            if (!stopping)
            {
                audioSource.volume = TargetVolume;
            }
        }

        private void Update()
        {
            if (!audioSource.isPlaying)
            {
                return;
            }
            float goal = stopping ? 0 : TargetVolume;
            audioSource.volume = Mathf.MoveTowards(audioSource.volume, goal, Time.deltaTime / TimeToFade);
            if (stopping && audioSource.volume <= 0)
            {
                stopping = false;
                audioSource.Stop();
            }
        }
    }
}
