/*
 * Central singleton that builds and exposes the game's services, picks the first screen, and
 * handles orb bonuses, volume and app pause and resume. Awake collects sibling components, creates
 * plain objects and a separate orb generator object, and configures timers from GlobalSetting. For
 * that reason Setting is initialized before any timer or orb limit is set. Start applies the saved
 * volume and opens either the logo sequence or the configured first window; LogoViewer later calls
 * LogoDisplayEnded to move on. On pause it schedules a notification for when standard orbs would
 * be full, and on resume it grants orbs for the time away and cancels pending notifications.
 */
using System;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// RequireComponent guarantees SceneSwitcher and GlobalSetting exist for the GetComponent calls
    /// in Awake; the other components fetched there carry no such guarantee.
    /// </summary>
    [RequireComponent(typeof(SceneSwitcher))]
    [RequireComponent(typeof(GlobalSetting))]
    public class GameManager : SingletonMonoBehaviour<GameManager>
    {
        public bool IsDebugMode = false;
        public bool IsDemoModeForExhibition = false;
        public bool IsDemoModeForDebug = false;

        /// <summary>
        /// When false, Start skips the logo scene and opens InitialWindow directly.
        /// </summary>
        [SerializeField]
        private bool EnableLogoScene;
        // ロゴ表示を行わない場合に指定する画面
        [SerializeField]
        private Windows InitialWindow;

        [SerializeField]
        public Camera StageCamera = null;
        [SerializeField]
        public Camera UICamera = null;

        public IMessageWindowManager MessageWindowManager { get; private set; }

        public IFrontUIManager FrontUIManager { get; private set; }

        public IVideoAdsManager VideoAdsManager { get; private set; }

        public IWorldSerihuButtonManager WorldSerihuButtonManager { get; private set; }

        public ISceneSwitcher SceneSwitcher { get; private set; }

        public GlobalSetting Setting { get; private set; }
        public ISaveData SaveData { get; private set; }

        public ICharacterManager CharacterManager { get; private set; }

        public IEventGenerateManager EventGenerateManager { get; private set; }

        public IEventGenerateTimer EventGenerateTimer { get; private set; }

        public IEventProcessor EventProcessor { get; private set; }

        public StageCamera StageCameraScript { get; private set; }

        public IOrbCounter OrbCounter { get; private set; }

        public PlayerPrefsSaveRequestManager PlayerPrefsSaveRequestManager { get; private set; }

        public SocialConnectorAdapter SocialConnectorAdapter { get; private set; }

        public CharacterScriptableObjectManager CharacterScriptableObjectManager { get; private set; }

        public LocalNotifyController LocalNotifyController { get; private set; }

        public SerihuDictionary SerihuDictionary { get; private set; }
        public WorldSerihuDictionary WorldSerihuDictionary { get; private set; }

        public EventDictionary EventDictionary { get; private set; }

        public AdMob AdMob {get; private set; }

        public IOrbGeneratorManager OrbGenerator { get; private set; }
        public IOrbGenerateTimer OrbGenerateTimer { get; private set; }

        private void Awake()
        {
            // Checked first because IsDebugMode decides which settings set Setting.Initialize
            // loads a few lines below.
            if (GetComponent<SaveData>().ForceDebug)
            {
                IsDebugMode = true;
            }

            MessageWindowManager = new MessageWindowManager();

            FrontUIManager = new FrontUIManager();

            // Added at runtime rather than looked up, so each GameManager creates its own
            // instance.
            VideoAdsManager = gameObject.AddComponent<VideoAdsManager>();

            WorldSerihuButtonManager = gameObject.AddComponent<WorldSerihuButtonManager>();

            SceneSwitcher = GetComponent<SceneSwitcher>();

            Setting = GetComponent<GlobalSetting>();
            // Must run before anything reads Setting, since its getters delegate to an object that
            // exists only after Initialize.
            Setting.Initialize(IsDebugMode);

            SaveData = GetComponent<SaveData>();

            // The character is hidden immediately and left for later screens to show.
            CharacterManager = GetComponent<CharacterManager>();
            // 非表示に変更する
            CharacterManager.HideCharacter();

            EventGenerateManager = GetComponent<EventGenerateManager>();

            EventGenerateTimer = GetComponent<EventGenerateTimer>();
            // The event timer interval equals the event lifetime: 20 seconds in release, 2 in
            // debug.
            EventGenerateTimer.SetInterval(Setting.GetEventLifetimeSeconds());
            EventGenerateTimer.SetEventManager(EventGenerateManager);

            // EventProcessor and OrbCounter are looked up by interface, so whichever component on
            // this object implements them is used.
            EventProcessor = GetComponent<IEventProcessor>();

            StageCameraScript = StageCamera.GetComponent<StageCamera>();

            OrbCounter = GetComponent<IOrbCounter>();

            PlayerPrefsSaveRequestManager = GetComponent<PlayerPrefsSaveRequestManager>();

            SocialConnectorAdapter = GetComponent<SocialConnectorAdapter>();

            CharacterScriptableObjectManager = GetComponent<CharacterScriptableObjectManager>();

            LocalNotifyController = GetComponent<LocalNotifyController>();

            // 汎用形容詞オブジェクト
            this.SerihuDictionary = GetComponent<SerihuDictionary>();
            // 世界のこえのデータ
            WorldSerihuDictionary = GetComponent<WorldSerihuDictionary>();
            // 世界の声以外のイベントのデータ
            this.EventDictionary = GetComponent<EventDictionary>();

            this.AdMob = GetComponent<AdMob>();

            GameObject orbObj = new GameObject("OrbGenerator");
            // The orb generator lives on its own new GameObject. Its caps per source are the
            // standard max, three event bonuses, three field-change bonuses and one reward bonus,
            // which with release values is 120, 60, 180 and 240.
            this.OrbGenerator = orbObj.AddComponent<OrbGeneratorManager>();
            // オーブの最大保持数を決める
            this.OrbGenerator.SetMaxOrbNumber(
                new OrbNumber(
                    Setting.GetStandardOrbMaxNumber(),
                    Setting.GetOrbBonus_Event()*3,
                    Setting.GetOrbBonus_FieldChange()*3,
                    Setting.GetOrbBonus_Reward()));
            // オーブPrefabをロードしておく
            this.OrbGenerator.LoadOrbPrefab();
            orbObj.AddComponent<MoveToBackgroundOrigin>();

            // オーブ生成のインターバルを制御する
            this.OrbGenerateTimer = orbObj.AddComponent<OrbGenerateTimer>();
            // Active generation uses the short interval, 3 seconds in release; the longer
            // non-active interval is used only for the sleep bonus calculations below.
            this.OrbGenerateTimer.SetInterval(Setting.GetOrbGenerateIntervalSeconds());
            this.OrbGenerateTimer.SetOrbGenerator(this.OrbGenerator);

        }


        // Start is called before the first frame update
        private void Start()
        {
            // Volume is applied before any window opens, so the first screen starts with the saved
            // BGM and SE levels.
            LoadVolume();

            // When more than one scene is already loaded, a window is assumed to be showing and no
            // window change is made.
            if (this.SceneSwitcher.IsMultipleSceneLoaded())
            {
                // すでに複数のシーンがロードされている場合
                // 何もしない（すでに画面を表示しているはず）
            }
            else
            {
                if (EnableLogoScene)
                {
                    SceneSwitcher.ChangeWindow(Windows.SplashLogos);
                }
                else
                {
                    SceneSwitcher.ChangeWindow(InitialWindow);
                }
            }
        }

        public void LogoDisplayEnded()
        {
            SceneSwitcher.ChangeWindow(InitialWindow);
        }


        /// <summary>
        /// 放置ボーナスを取得する最大時間を取得する
        /// </summary>
        /// <returns></returns>
        public int GainSleepBonusMaxTime()
        {
            // Example with release settings: 100 standard orbs held against a max of 120 gives
            // spare 20, and 20 × 30 = 600 seconds until full. Holding 120 or more returns 0.
            int num = this.OrbGenerator.GetOrbNumber().StandardOrb;
            int max = Setting.GetStandardOrbMaxNumber();
            int spare = max - num;
            if (spare <= 0)
            {
                return 0;
            }

            int allGenerateTime = (int)(spare * GameManager.Instance.Setting.GetNonActiveOrbGenerateIntervalSeconds());
            MyLogger.Log($"{allGenerateTime}秒でMAXになります。");
            return allGenerateTime;
        }

        /// <summary>
        /// 放置ボーナスオーブを取得する
        /// </summary>
        public void GainSleepBonusOrb()
        {
            DateTime lastUpdate = GameManager.Instance.SaveData.LastUpdated();
            DateTime now = DateTime.Now;
            // Elapsed seconds since the last save. For example, 95 seconds at a 30-second interval
            // gives bonus (int)3.17 = 3 orbs.
            float sa = (float)(now - lastUpdate).TotalSeconds;
            int bonus = (int)(sa / GameManager.Instance.Setting.GetNonActiveOrbGenerateIntervalSeconds());
            GameManager.Instance.SaveData.CurrentOrb("OrbGenerator_Standard_Bonus", bonus);
            MyLogger.Log($"Sleep Bonus : SpendTime={sa} GainedBonusOrb={bonus}");
        }

        /// <summary>
        /// パラレルワールド時のオーブを取得する
        /// </summary>
        public void GainFieldChangeBonusOrb()
        {
            // Adds the fixed field-change bonus, 60 in release, under its own key.
            int bonus = GameManager.Instance.Setting.GetOrbBonus_FieldChange();
            GameManager.Instance.SaveData.CurrentOrb("OrbGenerator_FieldChangeBonus_Bonus", bonus);
            MyLogger.Log($"Field change bonus : {bonus}");
        }

        public void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                // Any open dialog is closed as the app moves to the background.
                SceneSwitcher.CloseDialog();

                // アプリケーションがバックグランドで実行されようとしている時の処理
                Debug.Log("バックグランドに移行したよ");

                int nortify_time = GainSleepBonusMaxTime();
                // No notification is scheduled when orbs are already at or above the max, because
                // GainSleepBonusMaxTime returns 0 then.
                if (nortify_time > 0)
                {
                    // Pushを登録する
                    if (LanguageDetecter.IsJapanese)
                    {
                        LocalNotifyController.AddLocalPush("オーブが溜まったよ", "回収して息子を育てよう", nortify_time);
                    }
                    else
                    {
                        LocalNotifyController.AddLocalPush("The orbs have piled up.", "Let's raise the boy!", nortify_time);
                    }
                }

            }
            else
            {
                // アプリケーションがフォアグランドから戻ってくる時の処理

                Debug.Log("バックグランドから復帰したよ");

                GainSleepBonusOrb();

                // Runs on every resume, after the sleep bonus is granted. Orbs are then
                // regenerated only when the field window is current and no dialog is open.
                LocalNotifyController.CancelAllNotifications();

                // フィールド上にいるなら
                if (this.SceneSwitcher.GetCurrentWindow() == Windows.Field &&
                    this.SceneSwitcher.GetCurrentDialogs().Count == 0)
                {
                    // 最後に保存したところまで復元
                    this.OrbGenerator.GenerateUpToLastSaved();
                }
            }
        }

        /// <summary>
        /// Computes targets from the save flags, then forces them to zero: BGM while world voices
        /// or a video ad play, SE only while world voices play.
        /// </summary>
        public void LoadVolume()
        {
            // BGMの音量反映
            BgmManager.Instance.TargetVolume = SaveData.EnableBGM ? GameManager.Instance.Setting.BGMVolume : 0f;
            // 世界の声、動画広告再生中ならBGMが出ないように調整
            if (GameManager.Instance.FrontUIManager.WorldSerihuProcessing)
            {
                BgmManager.Instance.TargetVolume = 0;
            }

            if (GameManager.Instance.FrontUIManager.VideoAdsPlaying)
            {
                BgmManager.Instance.TargetVolume = 0;
            }

            // Applied after both mute checks, so the final target rather than the unmuted one
            // takes effect at once.
            BgmManager.Instance.SetVolumeImmediately();

            // SEの音量反映
            SeManager.Instance.Volume = SaveData.EnableSE ? GameManager.Instance.Setting.SEVolume : 0f;
            // 世界の声再生中ならSEボリュームを0とする
            if (GameManager.Instance.FrontUIManager.WorldSerihuProcessing)
            {
                SeManager.Instance.Volume = 0;
            }

            MyLogger.Log($"Volume BGM={BgmManager.Instance.TargetVolume} ,SE={SeManager.Instance.Volume}");
        }
    }
}
