/*
 * Checks the field screen that Start builds from a save: names, counts and buttons follow the
 * prefs, the field change button follows the character and a lock time, help pages step and close,
 * and the Zukan window opens with its music and returns.
 */
using System.Linq;
using naichilab.Example;
using UnityEngine;
using Xunit;
using static naichilab.Tests.Game;

namespace naichilab.Tests
{
    public class FieldTests
    {
        [Fact]
        public void PanelShowsTheSaveAndSwitches()
        {
            // In English with CharacterId=41 the name reads Taiyo, and 100 orbs show both in the
            // count and on EvoButton, which is pressable.
            Start(Done + "CharacterId=41\nPossessionOrb=100\nIsJapanese=0\n");
            Assert.Equal("Taiyo", Text("CharacterName"));
            Assert.Equal("100", Text("OrbCount"));
            Assert.Equal("100", Text("EvoButtonText"));
            Assert.True(Pressable("EvoButton") && Active("HelpButton") && Active("TextArea"));
            Run("press HelpButton", "wait 0.1");
            Assert.Equal("Help1_en", Img("HelpPage1").sprite.name);
            Manager.FrontUIManager.ChangeButtonPanel(BottomButtonsController.PanelType.Wakusei);
            Assert.True(Active("WakuseiPanel") && !Active("NormalPanel"));

            // This save has no CharacterId or IsJapanese key; the test expects the Japanese
            // default name and an unpressable EvoButton with 99 orbs.
            Start("PossessionOrb=99\n");
            Assert.Equal("たまご", Text("CharacterName"));
            Assert.False(Pressable("EvoButton"));
            Run("press ZukanButton");
            Assert.False(Active("EvoButton"));
        }

        [Fact]
        public void FieldChangeButtonFollowsCharacterAndLock()
        {
            Start("");
            Run("wait 0.2");
            Assert.False(Pressable("FieldChangeButton"));
            Assert.Equal("FieldButtonEmpty", Img("FieldChangeButton").sprite.name);

            // CharacterId=42 without Done is expected to enable the button and open the
            // TutorialOdekake dialog, which changing to the field window closes.
            Start("CharacterId=42\n");
            Run("wait 0.2");
            Assert.True(Pressable("FieldChangeButton"));
            Assert.Equal("TutorialOdekake", Dialogs());
            Manager.SceneSwitcher.ChangeWindow(Windows.Field);
            Run("wait 0.2");
            Assert.Equal("", Dialogs());

            Start(Done + "CharacterId=42\nLastFieldChanged=" + Ago(2) + "\n", debug: true);
            // Set after Start, which turns real time off; with the change two seconds ago the lock
            // should show 0:01 or 0:02 and end within 2.5 seconds more.
            Host.RealTime = true;
            Run("wait 0.2");
            Assert.False(Pressable("FieldChangeButton"));
            Assert.Matches("^0:0[12]$", Text("RemainTimeText"));
            Run("wait 2.5");
            Assert.True(Pressable("FieldChangeButton"));
        }

        [Fact]
        public void HelpPagesOnThenCloses()
        {
            Start(Done);
            Run("press HelpButton", "wait 0.1");
            Assert.Equal("Help", Dialogs());
            Assert.Equal("Help1", Img("HelpPage1").sprite.name);
            Assert.Equal("1 / 3", Text("PageNumText"));
            Assert.False(Pressable("PrevButton"));
            // Two presses move from page 1 to page 3, where NextButton reads とじる and one more
            // press closes the help.
            Run("press NextButton", "press NextButton");
            Assert.Equal("3 / 3", Text("PageNumText"));
            Assert.Equal("とじる", Text("NextButton"));
            Run("press NextButton");
            Assert.Equal("", Dialogs());
            Run("press HelpButton", "press CloseButton");
            Assert.Equal("", Dialogs());
        }

        [Fact]
        public void ZukanAndBackToField()
        {
            Start(Done);
            Run("press ZukanButton", "wait 1");
            Assert.Equal(Windows.Zukan, Window());
            Assert.Equal("BGM/Zukan", Bgm().clip.name);
            Assert.False(Active("TextArea"));
            Run("key escape");
            Assert.Equal(Windows.Field, Window());
            Run("press ZukanButton", "wait 0.2");
            Assert.Equal(1, Bgm().volume);
            Run("press HomeButton");
            Assert.Equal(Windows.Field, Window());
            // Across three button presses and one escape key the test expects exactly two
            // SE/button one-shots.
            Assert.Equal(2, SeManager.Instance.GetComponent<AudioSource>().OneShots.Count(c => c.name == "SE/button"));
        }
    }
}
