/*
 * Checks that the debug window's only label reads 150 on a 1080 by 1920, 480 dpi screen, and that
 * after its parent turns to z = 30, BigStar's local z settles at 330, undoing the turn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static naichilab.Tests.Game;

namespace naichilab.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void DebugWindowShowsTheSmartBannerHeight()
        {
            Start("", window: Windows.Debug);
            Player.SetScreen(1080, 1920, 480);
            Run("wait 0.2");
            Assert.Equal(new[] { "150" }, Player.Labels);
        }

        [Fact]
        public void BigStarStaysUprightWhateverTheParentsTurn()
        {
            Start(Done);
            Run("press WakuseiPreButton", "wait 0.2");
            GameObject.Find("BigStarParent").transform.localEulerAngles = new Vector3(0, 0, 30);
            Run("wait 0.1");
            Assert.Equal(330, GameObject.Find("BigStar").transform.localEulerAngles.z, 3);
        }
    }
}
