/*
 * Drives the field-change button, choosing one of three looks from save data and the lock state of
 * FieldChangeRemainTime: egg, ready, or counting down. While the button is locked, a coroutine
 * refreshes the remaining-time text every second until the lock clears. Check runs on Start and
 * can be called again later. The stored coroutine reference acts as a busy flag, so Check never
 * starts a second countdown while one is running. When the countdown ends it re-enables the
 * button, dims the time display and clears the reference so the next Check evaluates afresh.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace naichilab
{
    public class FrontUIRemainTimeController : MonoBehaviour
    {
        /// <summary>
        /// フィールド変更ボタン
        /// </summary>
        [SerializeField]
        private Button FieldChangeButton;

        /// <summary>
        /// フィールド変更ボタンの残り時間表示部分
        /// </summary>
        [SerializeField]
        private Image RemainTimeRect;

        /// <summary>
        /// フィールド変更ボタンの残り時間表示テキスト
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI RemainTimeText;

        /// <summary>
        /// 残り時間を定期更新するコルーチン
        /// </summary>
        private IEnumerator RemainTimeCoroutine;

        /// <summary>
        /// フィールドボタンの画像
        /// </summary>
        [SerializeField]
        private Sprite FieldImage;

        /// <summary>
        /// フィールドボタンの画像
        /// </summary>
        [SerializeField]
        private Sprite EmptyFieldImage;

        /// <summary>
        /// 状態をチェックする(FrontUIManagerから呼ばれる)
        /// </summary>
        public void Check()
        {
            // A running countdown already owns the button state, so Check does nothing until that
            // coroutine clears the reference.
            if (RemainTimeCoroutine != null)
            {
                MyLogger.Log("already coroutine exists");
                return;
            }
            MyLogger.Log("Check Called!!!!!!!!!");
            if (RemainTimeCoroutine != null)
            {
                MyLogger.Log("return1");
                return;
            }

            // キャラが卵の場合
            if (GameManager.Instance.SaveData.CharacterId() == CharacterId.c11_Tamago) {
                ColorChange(0);
            }
            else
            {
                // パラレルワールドにジャンプ可能な場合
                if (!FieldChangeRemainTime.IsLocked) {
                    ColorChange(1);
                    // The tutorial flag is saved before the dialog is shown, so the outing
                    // tutorial appears only the first time the button is found usable.
                    if (!GameManager.Instance.SaveData.TutorialOdekakeDone())
                    {
                        GameManager.Instance.SaveData.TutorialOdekakeDone(true);
                        GameManager.Instance.SceneSwitcher.ShowDialog(Dialogs.TutorialOdekake);
                    }
                }
                else {
                    ColorChange(2);
                    // Reference kept so later Check calls see the countdown as already running.
                    RemainTimeCoroutine = UpdateRemainTime();
                    StartCoroutine(RemainTimeCoroutine);
                }
            }
        }


        /// <summary>
        /// 色を指定状態に変化する
        /// </summary>
        private void ColorChange(int state)
        {
            // State 0 disables the button with the empty sprite and blank text. State 1 enables it
            // with dim colors. State 2 disables it and shows the time in white on the normal
            // color. Any other value changes nothing.
            switch(state)
            {
                case 0: // 卵の場合
                    // ボタンの有効/無効
                    FieldChangeButton.interactable = false;
                    FieldChangeButton.image.sprite = EmptyFieldImage;

                    // テキストと背景の表示色
                    RemainTimeRect.color = Constants.ButtonDisabledColor;
                    RemainTimeText.color = Constants.ButtonDisabledColor;

                    // 時間のテキスト
                    RemainTimeText.text = string.Empty;
                    break;

                case 1: // 今は、ジャンプ可能
                    // ボタンの有効/無効
                    FieldChangeButton.interactable = true;
                    FieldChangeButton.image.sprite = FieldImage;

                    // テキストと背景の表示色
                    RemainTimeRect.color = Constants.ButtonDisabledColor;
                    RemainTimeText.color = Constants.ButtonDisabledColor;

                    // 時間のテキスト
                    UpdateRemainTimeText();
                    break;


                case 2: // 残り時間表示中の場合
                    // ボタンの有効/無効
                    FieldChangeButton.interactable = false;
                    FieldChangeButton.image.sprite = FieldImage;

                    // テキストと背景の表示色
                    RemainTimeRect.color = Constants.ButtonNormalColor;
                    RemainTimeText.color = Constants.ColorWhite;

                    // 時間のテキスト
                    UpdateRemainTimeText();
                    break;
            }
        }
        /// <summary>
        /// 残り時間を更新していく
        /// </summary>
        /// <returns></returns>
        private IEnumerator UpdateRemainTime()
        {
            // Writes the text once before the loop, so the display is current even if the lock has
            // already cleared.
            UpdateRemainTimeText();

            // The lock is re-checked only after each one-second wait, so the button can re-enable
            // up to a second after the lock actually clears.
            while (FieldChangeRemainTime.IsLocked)
            {
                // 残り時間テキストを更新する
                UpdateRemainTimeText();

                yield return new WaitForSeconds(1);
            }

            // フィールド変更ボタンを押せるように戻す
            FieldChangeButton.interactable = true;

            // 残り時間表示を消す
            RemainTimeRect.color = Constants.ButtonDisabledColor;
            RemainTimeText.color = Constants.ButtonDisabledColor;

            // Cleared last so that a Check called after this point can start a fresh evaluation.
            RemainTimeCoroutine = null;
        }
        private void UpdateRemainTimeText()
        {
            // All time formatting comes from FieldChangeRemainTime; this class only copies the
            // string.
            RemainTimeText.text = FieldChangeRemainTime.GetRemainTimeText();
        }

        // Start is called before the first frame update
        private void Start()
        {
            // Sets the initial look as soon as the button's scene starts.
            Check();
        }
    }
}
