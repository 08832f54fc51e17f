/*
 * Base for components reached through a static Instance that is found by scene search on first
 * use.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// シーン上に一つだけある T を返す。破棄されていれば（シーンの読み直し後など）探し直す。
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>
        /// Static per closed generic type, so each T keeps its own cache.
        /// </summary>
        private static T instance;

        public static T Instance
        {
            get
            {
                // Unity's null check is also true for a destroyed object, which triggers the
                // search again; with none in the scene, null is returned.
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                return instance;
            }
        }
    }
}
