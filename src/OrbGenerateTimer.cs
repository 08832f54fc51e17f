/*
 * Adds frame time and asks the generator for one standard orb each time the interval passes.
 */
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 一定間隔で通常オーブを生成させる
    /// </summary>
    public class OrbGenerateTimer : MonoBehaviour, IOrbGenerateTimer
    {
        private float interval;
        private float elapsed;
        private IOrbGeneratorManager generator;

        public void SetInterval(float seconds)
        {
            interval = seconds;
        }

        public void SetOrbGenerator(IOrbGeneratorManager generator)
        {
            this.generator = generator;
        }

        /// <summary>
        /// SetOrbGenerator has to be called before the first frame, since the generator is used
        /// without a check.
        /// </summary>
        private void Update()
        {
            elapsed += Time.deltaTime;
            if (elapsed >= interval)
            {
                // Subtracting keeps the overshoot: interval 2 and a frame ending at 2.3 leave 0.3,
                // so the next orb comes 1.7 seconds later. At most one orb spawns per frame.
                elapsed -= interval;
                generator.GenerateStandardOrb();
            }
        }
    }
}
