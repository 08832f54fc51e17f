using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 一定間隔でイベントを発生させる
    /// </summary>
    public class EventGenerateTimer : MonoBehaviour, IEventGenerateTimer
    {
        private float interval;
        private float elapsed;
        private IEventGenerateManager manager;

        public void SetInterval(float seconds)
        {
            interval = seconds;
        }

        public void SetEventManager(IEventGenerateManager manager)
        {
            this.manager = manager;
        }

        private void Update()
        {
            elapsed += Time.deltaTime;
            if (elapsed >= interval)
            {
                elapsed -= interval;
                manager.Generate();
            }
        }
    }
}
