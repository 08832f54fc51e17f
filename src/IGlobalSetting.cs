/*
 * Read-only game tuning: orb spawn timing and caps, orb bonus amounts per source, field change and
 * event timing, the orb count needed for evolution, and BGM and SE volumes.
 */
namespace naichilab
{
    public interface IGlobalSetting
    {
        float GetOrbGenerateTotalSeconds();
        float GetOrbGenerateIntervalSeconds();
        float GetNonActiveOrbGenerateIntervalSeconds();
        int GetStandardOrbMaxNumber();
        int GetOrbBonus_FieldChange();
        int GetOrbBonus_Event();
        int GetOrbBonus_Reward();
        float GetFieldChangeIntervalSeconds();
        float GetEventLifetimeSeconds();
        float GetEventRaiseIntervalSeconds();
        int GetNeedOrbCountForEvolution();
        float BGMVolume { get; }
        float SEVolume { get; }
    }
}
