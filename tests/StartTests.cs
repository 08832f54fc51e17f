/*
 * Checks the startup sequence and the settings read from the save text. With logos enabled, the
 * splash window shows its logos before it hands over to the field, and a tap skips ahead. The
 * debug flag, given directly or forced, shortens the event lifetime, while the BGM and SE switches
 * set the starting volumes.
 */
using Xunit;
using static naichilab.Tests.Game;

namespace naichilab.Tests
{
    public class StartTests
    {
        [Fact]
        public void LogosThenInitialWindowWithEveryManager()
        {
            Start("", logo: true);
            Assert.NotNull(Manager.AdMob);
            Assert.NotNull(Manager.OrbGenerateTimer);
            Assert.NotNull(Manager.StageCameraScript);
            // Every other manager exists as soon as the game starts, but the event processor is
            // still null at this point.
            Assert.Null(Manager.EventProcessor);
            Run("wait 3");
            Assert.Equal("Logo1", Img("Logo").sprite.name);
            Run("wait 3");
            // After six seconds the splash window is still open; the field follows two seconds
            // later.
            Assert.Equal(Windows.SplashLogos, Window());
            Run("wait 2");
            Assert.Equal(Windows.Field, Window());
            Assert.True(Manager.FrontUIManager.HasBottomButtonsController());

            Start("", logo: true);
            // A tap half a second in gets to the field within 4.5 s in all, well before the 8 s of
            // the untouched run.
            Run("wait 0.5", "tap", "wait 4");
            Assert.Equal(Windows.Field, Window());
        }

        [Fact]
        public void DebugTableWhenAskedOrForcedAndVolumesFromTheSave()
        {
            Start("EnableBGM=0\n");
            Assert.Equal(20, Manager.Setting.GetEventLifetimeSeconds());
            Assert.Equal(0, BgmManager.Instance.TargetVolume);
            Assert.Equal(1, SeManager.Instance.Volume);
            Start("EnableSE=0\n", debug: true);
            // The default lifetime of 20 becomes 2 in debug mode; each volume switch affects only
            // its own channel.
            Assert.Equal(2, Manager.Setting.GetEventLifetimeSeconds());
            Assert.Equal(1, BgmManager.Instance.TargetVolume);
            Assert.Equal(0, SeManager.Instance.Volume);
            Start("", forceDebug: true);
            Assert.Equal(2, Manager.Setting.GetEventLifetimeSeconds());
        }
    }
}
