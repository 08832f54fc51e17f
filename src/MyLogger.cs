/*
 * Sends messages through to Unity's Debug.Log.
 */
using UnityEngine;

namespace naichilab
{
    public static class MyLogger
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }
    }
}
