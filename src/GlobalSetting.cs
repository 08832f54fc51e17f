/*
 * Supplies tuning values for orb generation, events, field changes and volume through a component
 * that forwards to one of two IGlobalSetting implementations. Initialize picks the debug or
 * release set from the flag GameManager passes. Every getter on the component delegates to that
 * choice, so none of them can be used before Initialize. The release class holds the constants.
 * The debug class reuses them through a shared release instance and overrides only the
 * field-change interval and the two event timings, setting them to a few seconds.
 */
using UnityEngine;

namespace naichilab
{
    public class GlobalSetting : MonoBehaviour, IGlobalSetting
    {
        /// <summary>
        /// Null until Initialize runs; every getter below dereferences it.
        /// </summary>
        private IGlobalSetting Setting { get; set; }

        /// <summary>
        /// Called from GameManager.Awake with the debug flag, before any setting is read; calling
        /// it again replaces the chosen set.
        /// </summary>
        public void Initialize(bool isDebugMode)
        {
            if (isDebugMode)
            {
                this.Setting = new GlobalSetting_Debug();
            }
            else
            {
                this.Setting = new GlobalSetting_Release();
            }
        }

        public float GetOrbGenerateTotalSeconds()
        {
            return this.Setting.GetOrbGenerateTotalSeconds();
        }

        public float GetOrbGenerateIntervalSeconds()
        {
            return this.Setting.GetOrbGenerateIntervalSeconds();
        }

        /// <summary>
        /// Interval used while the app is not active, 30 seconds per orb in release, for the sleep
        /// bonus and the full-orb notification timing.
        /// </summary>
        public float GetNonActiveOrbGenerateIntervalSeconds()
        {
            return this.Setting.GetNonActiveOrbGenerateIntervalSeconds();
        }

        public int GetStandardOrbMaxNumber()
        {
            return this.Setting.GetStandardOrbMaxNumber();
        }
        public int GetOrbBonus_FieldChange()
        {
            return this.Setting.GetOrbBonus_FieldChange();
        }
        public int GetOrbBonus_Event()
        {
            return this.Setting.GetOrbBonus_Event();
        }
        public int GetOrbBonus_Reward()
        {
            return this.Setting.GetOrbBonus_Reward();
        }

        public float GetFieldChangeIntervalSeconds()
        {
            return this.Setting.GetFieldChangeIntervalSeconds();
        }

        public int GetNeedOrbCountForEvolution()
        {
            return this.Setting.GetNeedOrbCountForEvolution();
        }

        /// <summary>
        /// イベントの生存時間
        /// </summary>
        /// <returns></returns>
        public float GetEventLifetimeSeconds()
        {
            return this.Setting.GetEventLifetimeSeconds();
        }

        /// <summary>
        /// イベントプレートを上昇させる時間
        /// </summary>
        /// <returns></returns>
        public float GetEventRaiseIntervalSeconds()
        {
            return this.Setting.GetEventRaiseIntervalSeconds();
        }

        public float BGMVolume
        {
            get
            {
                return this.Setting.BGMVolume;
            }
        }

        public float SEVolume
        {
            get
            {
                return this.Setting.SEVolume;
            }
        }
    }

    public class GlobalSetting_Debug : IGlobalSetting
    {
        /// <summary>
        /// One static release instance, shared by all debug objects, supplies every value the debug
        /// class does not override.
        /// </summary>
        private static IGlobalSetting r = new GlobalSetting_Release();

        public float GetOrbGenerateTotalSeconds()
        {
            return r.GetOrbGenerateTotalSeconds();
        }

        public float GetOrbGenerateIntervalSeconds()
        {
            return r.GetOrbGenerateIntervalSeconds();
        }

        public float GetNonActiveOrbGenerateIntervalSeconds()
        {
            return r.GetNonActiveOrbGenerateIntervalSeconds();
        }

        public int GetStandardOrbMaxNumber()
        {
            return r.GetStandardOrbMaxNumber();
        }

        public int GetOrbBonus_FieldChange()
        {
            return r.GetOrbBonus_FieldChange();
        }
        public int GetOrbBonus_Event()
        {
            return r.GetOrbBonus_Event();
        }
        public int GetOrbBonus_Reward()
        {
            return r.GetOrbBonus_Reward();
        }

        public float GetFieldChangeIntervalSeconds()
        {
            // 4 seconds instead of the release value of 300.
            return 4;
        }

        public int GetNeedOrbCountForEvolution()
        {
            return r.GetNeedOrbCountForEvolution();
        }

        /// <summary>
        /// イベントの生存時間
        /// </summary>
        /// <returns></returns>
        public float GetEventLifetimeSeconds()
        {
            // 2 seconds instead of the release value of 20.
            return 2;
        }

        /// <summary>
        /// イベントプレートを上昇させる時間
        /// </summary>
        /// <returns></returns>
        public float GetEventRaiseIntervalSeconds()
        {
            // 2 seconds instead of the release value of 20.
            return 2;
        }

        public float BGMVolume
        {
            get
            {
                return r.BGMVolume;
            }
        }

        public float SEVolume
        {
            get
            {
                return r.SEVolume;
            }
        }
    }


    public class GlobalSetting_Release : IGlobalSetting
    {
        /// <summary>
        /// In seconds; at the 3-second interval below this spans 360 / 3 = 120 steps, the same as
        /// StandardOrbMaxNumber.
        /// </summary>
        private const float OrbGenerateTotalSeconds = 360f;
        private const float OrbGenerateIntervalSeconds = 3f;
        /// <summary>
        /// Ten times the active interval; GameManager divides the time away by it to size the sleep
        /// bonus.
        /// </summary>
        private const float NonActiveOrbGenerateIntervalSeconds = 30f;
        private const int StandardOrbMaxNumber = 120;
        /// <summary>
        /// Bonus sizes per source; GameManager multiplies the event and field-change bonuses by
        /// three when setting orb caps.
        /// </summary>
        private const int OrbBonus_FieldChange = 60;
        private const int OrbBonus_Event = 20;
        private const int OrbBonus_Reward = 240;
        /// <summary>
        /// 300 seconds.
        /// </summary>
        private const float FieldChangeIntervalSeconds = 5*60; // 5min
        private const float EventLifetimeSeconds = 20; // 20sec
        private const float EventRaiseIntervalSeconds = 20; // 20sec
        private const int NeedOrbCountForEvolution = 100;


        public float GetOrbGenerateTotalSeconds()
        {
            return OrbGenerateTotalSeconds;
        }

        public float GetOrbGenerateIntervalSeconds()
        {
            return OrbGenerateIntervalSeconds;
        }

        public float GetNonActiveOrbGenerateIntervalSeconds()
        {
            return NonActiveOrbGenerateIntervalSeconds;
        }

        public int GetStandardOrbMaxNumber()
        {
            return StandardOrbMaxNumber;
        }

        public int GetOrbBonus_FieldChange()
        {
            return OrbBonus_FieldChange;
        }
        public int GetOrbBonus_Event()
        {
            return OrbBonus_Event;
        }
        public int GetOrbBonus_Reward()
        {
            return OrbBonus_Reward;
        }


        public float GetFieldChangeIntervalSeconds()
        {
            return FieldChangeIntervalSeconds;
        }

        public int GetNeedOrbCountForEvolution()
        {
            return NeedOrbCountForEvolution;
        }

        /// <summary>
        /// イベントの生存時間
        /// </summary>
        /// <returns></returns>
        public float GetEventLifetimeSeconds()
        {
            return EventLifetimeSeconds;
        }

        /// <summary>
        /// イベントプレートを上昇させる時間
        /// </summary>
        /// <returns></returns>
        public float GetEventRaiseIntervalSeconds()
        {
            return EventRaiseIntervalSeconds;
        }

        public float BGMVolume
        {
            get
            {
                // Full volume; the save flags checked in GameManager can still reduce it to zero.
                return 1;
            }
        }

        public float SEVolume
        {
            get
            {
                return 1;
            }
        }
    }
}
