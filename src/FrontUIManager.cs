/*
 * Forwards front-screen UI requests from the rest of the game to one bottom-buttons controller,
 * which a scene registers after construction. Until SetBottomButtonsController runs, each
 * forwarding method logs a missing-controller message and returns. The two property getters report
 * false instead, and the setter does nothing. Registration pulls the current evolution info, orb
 * count and character name into the new controller, so a freshly loaded screen matches save data.
 * VideoAdsPlaying is held here independently of the controller and is read by the volume logic in
 * GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace naichilab
{
    public class FrontUIManager : IFrontUIManager
    {
        /// <summary>
        /// 下部ボタン画面の処理スクリプト
        /// </summary>
        private BottomButtonsController controller;

        /// <summary>
        /// Leaves the controller null; it arrives later through SetBottomButtonsController.
        /// </summary>
        public FrontUIManager()
        {
        }


        /// <summary>
        /// 下部ボタン画面の処理スクリプトを追加する
        /// </summary>
        /// <param name="controller"></param>
        public void SetBottomButtonsController(BottomButtonsController controller)
        {
            // Assigned first because UpdateOrbCount and SetCharacterName below return early while
            // the controller is null.
            this.controller = controller;
            
            // Asks the scene switcher to refresh evolution info now that a controller exists to
            // receive it.
            GameManager.Instance.SceneSwitcher.UpdateEvoInfo();
            UpdateOrbCount();

            // キャラクター名
            var currentCharacter = GameManager.Instance.CharacterScriptableObjectManager.GetCurrentCharacter();
            // The name comes from the character data manager's current character, not directly
            // from save data.
            this.SetCharacterName(currentCharacter.GetCharacterName());
        }

        /// <summary>
        /// Lets callers tell whether a screen has registered its controller, and so whether the
        /// forwarding calls will have any effect.
        /// </summary>
        public bool HasBottomButtonsController()
        {
            return controller != null;
        }

        /// <summary>
        /// 下部に表示するボタンパネルを切り替える
        /// </summary>
        /// <param name="p"></param>
        public void ChangeButtonPanel(BottomButtonsController.PanelType p)
        {
            // A missing controller is logged, not thrown, so calls made before the bottom screen
            // is registered are simply dropped.
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.ChangeButtonPanel(p);
        }

        /// <summary>
        /// イベントが発生したときに表示されるボタンを追加する
        /// </summary>
        /// <param name="ev"></param>
        public void SetEventSelections(EventScriptableObject ev)
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.SetEventSelections(ev);
        }

        /// <summary>
        /// 惑星へ出かけるボタンのテキストを変える
        /// </summary>
        /// <param name="text"></param>
        public void SetWakuseiPreButtonText(string text)
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.SetWakuseiPreButtonText(text);
        }


        /// <summary>
        /// 成長ボタンの押下状態と表示テキストをセットする
        /// </summary>
        /// <param name="active"></param>
        /// <param name="interactable"></param>
        /// <param name="orbNumberForEvolution"></param>
        public void SetEvoButtonState(bool active, bool interactable, int orbNumberForEvolution)
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.SetEvoButtonState(active, interactable, orbNumberForEvolution);
        }

        /// <summary>
        /// オーブ個数に表示を更新する
        /// </summary>
        public void UpdateOrbCount()
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            // Reads the possessed orb total from save data at call time, so the display shows the
            // saved value rather than a cached one.
            int num = GameManager.Instance.SaveData.PossessionOrb();
            controller.UpdateOrbCount(num);
        }


        /// <summary>
        /// キャラクター名を変更する
        /// </summary>
        /// <param name="name"></param>
        public void SetCharacterName(string name)
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.SetCharacterName(name);
        }


        /// <summary>
        /// へるぷボタンの表示/非表示を切り替える
        /// </summary>
        /// <param name="value"></param>
        public void SetHelpButtonVisible(bool value)
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.SetHelpButtonVisible(value);
        }

        /// <summary>
        /// Without a controller the getter reports hidden and the setter is ignored, and unlike the
        /// methods nothing is logged.
        /// </summary>
        public bool TextAreaVisible {
            get
            {
                if (controller != null)
                {
                    return controller.TextAreaVisible;
                }
                return false;
            }

            set
            {
                if (controller != null)
                {
                    controller.TextAreaVisible = value;
                }
            }
        }


        /// <summary>
        /// フィールド変更ボタンの状態を最新の状態に更新する
        /// </summary>
        public void CheckFieldChangeRemainTime()
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            // フィールドボタンの状態を、最新の状態に更新する
            controller.CheckFieldChangeRemainTime();
        }

        #region 世界の声

        public void StartWorldSerihu(IEnumerable<string> serihuList)
        {
            if (controller == null)
            {
                Debug.Log("Bottom Button Controller missing.");
                return;
            }

            controller.StartWorldSerihu(serihuList);
        }

        /// <summary>
        /// Reports false when no controller is registered, so GameManager.LoadVolume treats a
        /// missing controller as no world voice playing.
        /// </summary>
        public bool WorldSerihuProcessing {
            get {
                if (controller == null)
                {
                    return false;
                }

                return controller.WorldSerihuProcessing;
            }
        }

        #endregion // 世界の声

        #region 動画広告

        /// <summary>
        /// Plain flag kept here rather than on the controller, so it is unaffected by which
        /// controller is registered; GameManager.LoadVolume mutes BGM while it is true.
        /// </summary>
        public bool VideoAdsPlaying { get; set; } = false;

        #endregion // 動画広告
    }
}
