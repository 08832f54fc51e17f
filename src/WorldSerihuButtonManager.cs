/*
 * Same reveal-and-use cycle as the video button, with a threshold of 2. The controllable flag
 * means the button is showing; the count resets on each tap. A tap hides it and passes a random
 * line set from WorldSerihuDictionary to FrontUIManager.StartWorldSerihu.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 世界の声ボタン。イベントが EventCountToIn 回起きると現れ、押すとセリフを 1 組表示する。
    /// </summary>
    public class WorldSerihuButtonManager : MonoBehaviour, IWorldSerihuButtonManager
    {
        /// <summary>
        /// Example: after a tap, two events take 2 to 1 and 0, and the button appears on the
        /// second.
        /// </summary>
        private const int EventCountToIn = 2;

        private IWorldSerihuButtonController controller;
        private bool controllable;
        private int remainEventCount = EventCountToIn;

        public void SetWorldSerihuButtonController(IWorldSerihuButtonController controller)
        {
            this.controller = controller;
            controller.Reset();
            // A controller that registers after the count was already reached is shown at once.
            if (controllable)
            {
                controller.In();
            }
        }

        public void SetWorldSerihuButtonControllable(bool value)
        {
            controllable = value;
        }

        /// <summary>
        /// A controller must be registered first, since it is used without a check.
        /// </summary>
        public void ImageVisible(bool visible)
        {
            if (visible)
            {
                controller.ShowImage();
            }
            else
            {
                controller.HideImage();
            }
        }

        public void EventCountDown()
        {
            // Ignored before a controller is registered and while the button is out, so events are
            // not banked.
            if (controller == null || controllable)
            {
                return;
            }
            remainEventCount--;
            if (remainEventCount <= 0)
            {
                controller.In();
                controllable = true;
            }
        }

        public void WorldSerihuButtonClickedCallback()
        {
            // Taps while hidden, or repeats before it reappears, do nothing, so one reveal gives
            // at most one line set.
            if (!controllable)
            {
                return;
            }
            controllable = false;
            remainEventCount = EventCountToIn;
            controller.Out();

            var gameManager = GameManager.Instance;
            gameManager.FrontUIManager.StartWorldSerihu(gameManager.WorldSerihuDictionary.GetRandomSerihu());
        }
    }
}
