/*
 * Each frame moves this object onto the object named BackgroundOrigin, searching by name every
 * frame; while none is loaded it stays where it is.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 読み込まれている背景の BackgroundOrigin の位置に付いていく
    /// </summary>
    public class MoveToBackgroundOrigin : MonoBehaviour
    {
        private void Update()
        {
            var origin = GameObject.Find("BackgroundOrigin");
            if (origin != null)
            {
                transform.position = origin.transform.position;
            }
        }
    }
}
