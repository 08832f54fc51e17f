/*
 * Singleton that plays a clip from Resources/SE, named by the caller, as a one-shot on this
 * object's AudioSource, scaled by Volume.
 */
using UnityEngine;

namespace naichilab
{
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
