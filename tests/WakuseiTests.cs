/*
 * Checks the planet window and the ending it leads to. The planet button opens a window whose
 * animators, music and opening text depend on the saved character and language. Tapping plays the
 * parents' lines under a fade, then the clear hint and review dialogs, and returns to the title. A
 * later clear, or a review that has already been answered, skips those dialogs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static naichilab.Tests.Game;

namespace naichilab.Tests
{
    public class WakuseiTests
    {
        [Theory]
        [InlineData("44", "0", "BGM/Ending_satori", "Well, what can we say? This is the planet the boy created.")]
        [InlineData("41", "1", "BGM/Ending", "なんということでしょう\nこれが むすこの つくった\nわくせいです")]
        public void PlanetButtonOpensThePlanetWindow(string character, string japanese, string music, string opening)
        {
            Start(Done + "CharacterId=" + character + "\nIsJapanese=" + japanese + "\n");
            Run("press WakuseiPreButton", "wait 0.2");
            Assert.Equal(Windows.Wakusei, Window());
            var animator = GameObject.Find("WakuseiCharacter").GetComponent<Animator>();
            // Both animator controllers are named after the saved character id, so each character
            // loads its own pair.
            Assert.Equal("AnimatorControllers/Character/" + Manager.SaveData.CharacterId(), animator.runtimeAnimatorController.name);
            Assert.Equal("AnimatorControllers/Wakusei/" + Manager.SaveData.CharacterId(), GameObject.Find("Wakusei").GetComponent<Animator>().runtimeAnimatorController.name);
            Assert.Equal(new[] { "StartAnim" }, animator.Triggers);
            Assert.Equal(music, Bgm().clip.name);
            Assert.True(Active("WakuseiPanel"));
            // Trailing whitespace and carriage returns are stripped so the check does not depend
            // on how line endings were saved.
            Assert.Equal(opening, Text("MessageWindow").TrimEnd().Replace("\r", ""));
        }

        [Fact]
        public void EndingPlaysTheParentsLinesThenTheDialogsThenTitle()
        {
            Start(Done + "CharacterId=44\nIsJapanese=0\nClearCount=1\n");
            Run("press WakuseiPreButton", "wait 0.2", "tap WakuseiCharacter", "wait 1.5");
            // 1.5 s after the tap the fade is about halfway, and the music is already getting
            // quieter.
            Assert.InRange(Img("FadeImage").color.a, 0.4f, 0.6f);
            Assert.True(Bgm().volume < 0.6f);
            Run("wait 3");
            Assert.False(Bgm().isPlaying);
            Assert.StartsWith("Father: \"Are you dead", Text("EndingMessageWindow"));
            Run("tap Wakusei");
            // Tapping the planet deepens the fade but leaves the father's line showing; only
            // tapping the message window moves on to the mother.
            Assert.True(Img("FadeImage").color.a > 0.9f);
            Run("tap EndingMessageWindow");
            Assert.StartsWith("Mother: \"Whatever", Text("EndingMessageWindow"));
            Run("tap EndingMessageWindow", "wait 4.5");
            Assert.Equal("ClearHint", Dialogs());
            Run("press CloseButton", "wait 1.5");
            Assert.Equal("ReviewEnding", Dialogs());
            Run("press CloseButton", "wait 0.5");
            Assert.Equal(Windows.Title, Window());
        }

        [Theory]
        [InlineData("2")]
        [InlineData("3")]
        public void NoHintAfterTheFirstClearAndNoReviewOnceAnswered(string reviewStatus)
        {
            // ClearCount=2 and a ReviewStatus of 2 or 3 make the ending go straight to the title
            // with no dialog, and tapping the planet starts the ending just as tapping the
            // character does.
            Start(Done + "CharacterId=41\nClearCount=2\nReviewStatus=" + reviewStatus + "\n");
            Run("press WakuseiPreButton", "wait 0.2", "tap Wakusei", "wait 4.5");
            Assert.StartsWith("ちち「すばらしい", Text("EndingMessageWindow"));
            Run("tap EndingMessageWindow", "tap EndingMessageWindow", "wait 4.5");
            Assert.Equal("", Dialogs());
            Assert.Equal(Windows.Title, Window());
        }
    }
}
