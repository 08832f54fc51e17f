using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 効果音を Resources/SE から一度だけ鳴らす
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class SeManager : SingletonMonoBehaviour<SeManager>
    {
        public float Volume { get; set; } = 1;

        public void Play(string name)
        {
            GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("SE/" + name), Volume);
        }
    }
}
