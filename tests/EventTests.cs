/*
 * Drives the debug game through timed events and checks each against the clock: panels and buttons
 * are expected empty or hidden before their moment and filled or shown after it. While the video
 * ad or the WorldSerihuButton line plays, the music target volume is expected at 0, and for the
 * line the sound effect volume too, with both back at 1 once it ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static naichilab.Tests.Game;

namespace naichilab.Tests
{
    public class EventTests
    {
        [Fact]
        public void EventPutsItsSelectionsOnThePanel()
        {
            Start(Done + "IsJapanese=0\n", debug: true);
            Run("wait 1.8");
            Assert.Equal("", Text("Selection1"));
            Run("wait 0.2");
            Assert.Contains(Text("Selection1") + "/" + Text("Selection2"), new[] { "Praise/Scold", "Play/Study" });
        }

        [Fact]
        public void VideoAdButtonPlaysTheAdThenGivesTheReward()
        {
            Start(Done, debug: true);
            Run("wait 4");
            Assert.False(Active("DougaButton"));
            Run("wait 2");
            Assert.True(Active("DougaButton"));
            // ImageVisible(false) is expected to disable only the Image component while the button
            // object stays active, and with control off a press leaves the button in place.
            Manager.VideoAdsManager.ImageVisible(false);
            Assert.False(Img("DougaImage").enabled);
            Manager.VideoAdsManager.SetDougaButtonControllable(false);
            Run("press DougaButton");
            Assert.True(Active("DougaButton"));

            Manager.VideoAdsManager.SetDougaButtonControllable(true);
            Run("press DougaButton");
            Assert.False(Active("DougaButton"));
            Assert.Equal(0, BgmManager.Instance.TargetVolume);
            Run("wait 5");
            // The stub ad is advanced by each frame's seconds, so five seconds of waiting let it
            // finish; 240 reward orbs are then expected and the music target back at 1.
            Assert.Equal(240, Manager.OrbGenerator.GetOrbNumber().RewardOrb);
            Assert.Equal(1, BgmManager.Instance.TargetVolume);
        }

        [Fact]
        public void WorldVoiceButtonWritesALineATapWithTheSoundOff()
        {
            Start(Done, debug: true);
            Run("wait 2");
            Assert.False(Active("WorldSerihuButton"));
            Run("wait 2", "press WorldSerihuButton");
            Assert.False(Active("WorldSerihuButton"));
            var first = Text("MessageWindow");
            Assert.Contains(first, new[] { "せかいの こえが きこえる", "ほしが ざわめいている" });
            Assert.Equal(0, SeManager.Instance.Volume);
            Assert.Equal(0, BgmManager.Instance.TargetVolume);
            Run("tap MessageWindow");
            Assert.NotEqual(first, Text("MessageWindow"));
            Assert.Equal(1, SeManager.Instance.Volume);
            Assert.Equal(1, BgmManager.Instance.TargetVolume);
        }
    }
}
