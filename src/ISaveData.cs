/*
 * Persistent player state: orb counts per key, audio, notification and language flags, character,
 * clear count, review status, tutorial flag, owned orbs and timestamps. Only the orb counts and
 * the tutorial flag can be written.
 */
using System;

namespace naichilab
{
    /// <summary>
    /// セーブデータ。書き込むたびに最終更新日時が記録される。
    /// </summary>
    public interface ISaveData
    {
        DateTime LastUpdated();

        int CurrentOrb(string key);
        void CurrentOrb(string key, int number);

        bool EnableBGM { get; }
        bool EnableSE { get; }
        bool EnableNotification { get; }
        bool IsJapanese { get; }

        CharacterId CharacterId();
        int ClearCount { get; }
        ReviewStatus ReviewStatus();

        bool TutorialOdekakeDone();
        void TutorialOdekakeDone(bool value);

        int PossessionOrb();

        DateTime LastFieldChanged();
    }
}
