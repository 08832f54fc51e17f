/*
 * Drives the game through the shared Game test harness and checks how standard orbs accrue over
 * time, how a saved bonus is spent onto the field, which reminder notification pausing schedules,
 * what resuming owes for time away, when a field-change bonus becomes visible, and when the back
 * key quits. Each test calls Start with save text, sends scripted steps through Run, then reads
 * orb counts from Manager and reminders from NotificationManager.Pending.
 */
using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;
using static naichilab.Tests.Game;

namespace naichilab.Tests
{
    public class OrbTests
    {
        private static int StandardOrbs()
        {
            return Manager.OrbGenerator.GetOrbNumber().StandardOrb;
        }

        [Fact]
        public void OneStandardOrbEveryThreeSecondsUpToTheMaximum()
        {
            Start("");
            // The 2.8 s and 0.2 s waits bracket the three-second mark: the count is still 0 just
            // before it and becomes 1 right on it.
            Run("wait 2.8");
            Assert.Equal(0, StandardOrbs());
            Run("wait 0.2");
            Assert.Equal(1, StandardOrbs());

            // A saved bonus of 200 leaves 120 orbs on the field after one tick, and the saved
            // bonus afterwards reads 0.
            Start("OrbGenerator_Standard_Bonus=200\n");
            Run("wait 3");
            Assert.Equal(120, StandardOrbs());
            Assert.Equal(0, Manager.SaveData.CurrentOrb("OrbGenerator_Standard_Bonus"));
        }

        [Fact]
        public void PauseClosesDialogsAndSchedulesTheReminder()
        {
            Start(Done);
            Run("wait 3", "press HelpButton", "pause");
            Assert.Equal("", Dialogs());
            var reminder = Assert.Single(NotificationManager.Pending);
            Assert.Equal("オーブが溜まったよ", reminder.Title);
            Assert.Equal("回収して息子を育てよう", reminder.Message);
            // 119 * 30 is 3570, so the reminder must be due between 3565 and 3570 seconds ahead,
            // which allows up to five seconds of test run time.
            Assert.InRange((reminder.Due - DateTime.Now).TotalSeconds, 119 * 30 - 5, 119 * 30);

            Start("IsJapanese=0\n");
            Run("pause");
            Assert.Equal("Let's raise the boy!", Assert.Single(NotificationManager.Pending).Message);

            Start("EnableNotification=0\n");
            Run("pause");
            Assert.Empty(NotificationManager.Pending);

            // With the saved bonus already at 120, pausing schedules nothing.
            Start("OrbGenerator_Standard_Bonus=120\n");
            Run("pause");
            Assert.Empty(NotificationManager.Pending);
        }

        [Fact]
        public void ResumeOwesTheAwayBonusAndGeneratesItOnField()
        {
            Start(Done);
            Run("pause");
            PlayerPrefs.SetString("LastUpdated", Ago(95));
            Run("resume");
            Assert.Equal(3, StandardOrbs());
            // Resuming also clears the reminder that pausing scheduled.
            Assert.Empty(NotificationManager.Pending);

            Start(Done + "LastUpdated=" + Ago(86400 + 95) + "\n");
            // A day plus 95 seconds away, with a help dialog open during resume, leaves the field
            // empty and the saved bonus at 2883.
            Run("press HelpButton", "resume");
            Assert.Equal(0, StandardOrbs());
            Assert.Equal(2883, Manager.SaveData.CurrentOrb("OrbGenerator_Standard_Bonus"));
        }

        [Fact]
        public void FieldChangeBonusArrivesWithTheFieldWindow()
        {
            Start("");
            // The bonus is not shown yet; it appears only after the Zukan window is opened and
            // left with escape.
            Manager.GainFieldChangeBonusOrb();
            Assert.Equal(0, Manager.OrbGenerator.GetOrbNumber().FieldChangeOrb);
            Run("press ZukanButton", "wait 0.2", "key escape");
            Assert.Equal(60, Manager.OrbGenerator.GetOrbNumber().FieldChangeOrb);
        }

        [Fact]
        public void BackKeyOnFieldQuitsUnlessADialogIsOpen()
        {
            Start(Done);
            Run("press HelpButton", "key escape");
            Assert.False(Player.HasQuit);
            // Escape while a dialog is open does not quit, and quitting schedules the same single
            // reminder as pausing.
            Run("press CloseButton", "key escape");
            Assert.True(Player.HasQuit);
            Assert.Single(NotificationManager.Pending);
        }
    }
}
