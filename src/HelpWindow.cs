/*
 * Paged help dialog that shows one RectTransform per page, with only the current page active, plus
 * prev and next buttons and a page counter. Next advances until the last page. There its label
 * changes to close, and pressing it closes the dialog instead of advancing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    /// <summary>
    /// へるぷ画面
    /// </summary>
    public class HelpWindow : MonoBehaviour
    {
        [SerializeField]
        private List<RectTransform> Pages;

        [SerializeField]
        private Button PrevButton;
        [SerializeField]
        private Button NextButton;
        [SerializeField]
        private TextMeshProUGUI NextButtonText;

        [SerializeField]
        private TextMeshProUGUI PageNumText;

        [SerializeField]
        private Button CloseButton;

        private int currentPageIdx;

        private bool hasPrevPage
        {
            get
            {
                return currentPageIdx > 0;
            }
        }

        private bool hasNextPage
        {
            get
            {
                return currentPageIdx < this.Pages.Count-1;
            }
        }

        private void Awake()
        {
            for (var i=0; i<this.Pages.Count; ++i)
            {
                // Every page is moved to the anchor origin, so all pages share one position and
                // only their active state tells them apart.
                this.Pages[i].gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            }
            PrevButton.onClick.AddListener(OnPrevButtonPressed);
            NextButton.onClick.AddListener(OnNextButtonPressed);
            CloseButton.onClick.AddListener(OnCloseButtonPressed);

            // Always opens on the first page.
            currentPageIdx = 0;
            ShowCurrentPage();
        }

        /// <summary>
        /// 今のページを表示
        /// </summary>
        private void ShowCurrentPage()
        {
            for (var i=0; i<this.Pages.Count; ++i)
            {
                this.Pages[i].gameObject.SetActive(currentPageIdx == i);
            }

            // Shows 1-based numbers; for example, index 0 of 3 pages reads "1 / 3".
            this.PageNumText.text = string.Format("{0} / {1}", (currentPageIdx+1), Pages.Count);

            // Prev is disabled on the first page, which is what keeps the index from going below
            // zero.
            this.PrevButton.interactable = hasPrevPage;
            if (LanguageDetecter.IsJapanese)
            {
                this.NextButtonText.text = hasNextPage ? "つぎへ" : "とじる";
            }
            else
            {
                this.NextButtonText.text = hasNextPage ? "Next" : "Close";
            }
        }

        private void OnPrevButtonPressed()
        {
            SeManager.Instance.Play("button");
            // No bounds check here; this relies on the button being non-interactable at index 0.
            this.currentPageIdx -= 1;
            ShowCurrentPage();
        }

        private void OnNextButtonPressed()
        {
            if (hasNextPage)
            {
                SeManager.Instance.Play("button");
                this.currentPageIdx += 1;
                ShowCurrentPage();
            }
            else
            {
                // On the last page Next acts as close and plays no button sound.
                GameManager.Instance.SceneSwitcher.CloseDialog();
            }
        }

        public void OnCloseButtonPressed()
        {
            GameManager.Instance.SceneSwitcher.CloseDialog();
        }
    }
}
