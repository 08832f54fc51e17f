using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 有効な間にタップされるとエンディングを始める
    /// </summary>
    public class EndingTouchDetector : MonoBehaviour
    {
        public bool EnableTrigger = true;

        private void OnMouseDown()
        {
            if (EnableTrigger)
            {
                Background_WakuseiSceneManager.Instance.Ending();
            }
        }
    }
}
