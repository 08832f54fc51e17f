using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{
    /// <summary>
    /// 下部ボタン画面（FrontUI_Menu）。Awake で FrontUIManager と GameManager のメッセージウィンドウに登録する。
    /// </summary>
    public class BottomButtonsController : MonoBehaviour
    {
        public enum PanelType
        {
            Normal,
            Wakusei,
        }

        [SerializeField] private GameObject NormalPanel;
        [SerializeField] private GameObject WakuseiPanel;
        [SerializeField] private List<TextMeshProUGUI> EventSelectionTexts;
        [SerializeField] private Button EvoButton;
        [SerializeField] private TextMeshProUGUI EvoButtonText;
        [SerializeField] private TextMeshProUGUI OrbCountText;
        [SerializeField] private TextMeshProUGUI CharacterNameText;
        [SerializeField] private Button HelpButton;
        [SerializeField] private Button ZukanButton;
        [SerializeField] private Button WakuseiPreButton;
        [SerializeField] private TextMeshProUGUI WakuseiPreButtonText;
        [SerializeField] private GameObject TextArea;
        [SerializeField] private MessageWindow MessageWindow;
        [SerializeField] private FrontUIRemainTimeController RemainTimeController;

        /// <summary>
        /// 世界の声のセリフを表示している間は true
        /// </summary>
        public bool WorldSerihuProcessing { get; private set; }

        private void Awake()
        {
            var gameManager = GameManager.Instance;
            gameManager.FrontUIManager.SetBottomButtonsController(this);
            gameManager.MessageWindowManager.SetMessageWindow(MessageWindow);

            HelpButton.onClick.AddListener(() => gameManager.SceneSwitcher.ShowDialog(Dialogs.Help));
            ZukanButton.onClick.AddListener(() => gameManager.SceneSwitcher.ChangeWindow(Windows.Zukan));
            WakuseiPreButton.onClick.AddListener(() => gameManager.SceneSwitcher.ChangeWindow(Windows.Wakusei));
        }

        public void ChangeButtonPanel(PanelType p)
        {
            NormalPanel.SetActive(p == PanelType.Normal);
            WakuseiPanel.SetActive(p == PanelType.Wakusei);
        }

        public void SetEventSelections(EventScriptableObject ev)
        {
            var labels = ev.GetSelections();
            for (int i = 0; i < EventSelectionTexts.Count; i++)
            {
                EventSelectionTexts[i].text = i < labels.Count ? labels[i] : string.Empty;
            }
        }

        public void SetWakuseiPreButtonText(string text)
        {
            WakuseiPreButtonText.text = text;
        }

        public void SetEvoButtonState(bool active, bool interactable, int orbNumberForEvolution)
        {
            EvoButton.gameObject.SetActive(active);
            EvoButton.interactable = interactable;
            EvoButtonText.text = orbNumberForEvolution.ToString();
        }

        public void UpdateOrbCount(int num)
        {
            OrbCountText.text = num.ToString();
        }

        public void SetCharacterName(string name)
        {
            CharacterNameText.text = name;
        }

        public void SetHelpButtonVisible(bool value)
        {
            HelpButton.gameObject.SetActive(value);
        }

        public bool TextAreaVisible
        {
            get { return TextArea.activeSelf; }
            set { TextArea.SetActive(value); }
        }

        public void CheckFieldChangeRemainTime()
        {
            RemainTimeController.Check();
        }

        /// <summary>
        /// 世界の声のセリフを 1 行ずつ表示する。表示中は BGM と効果音を消す。
        /// </summary>
        public void StartWorldSerihu(IEnumerable<string> serihuList)
        {
            var gameManager = GameManager.Instance;
            WorldSerihuProcessing = true;
            gameManager.LoadVolume();
            gameManager.MessageWindowManager.SetCompletedCallback(() =>
            {
                WorldSerihuProcessing = false;
                gameManager.LoadVolume();
            });
            gameManager.MessageWindowManager.Write(serihuList.ToList());
        }
    }
}
