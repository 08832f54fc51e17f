/*
 * A tappable TextMeshPro label: SetText replaces its text, and a mouse-down asks the registered
 * Manager for the next queued line.
 */
using TMPro;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// メッセージを表示するウィンドウ。タップで次の行へ進む。
    /// </summary>
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class MessageWindow : MonoBehaviour
    {
        public IMessageWindowManager Manager { get; set; }

        public void SetText(string text)
        {
            GetComponent<TextMeshProUGUI>().text = text;
        }

        private void OnMouseDown()
        {
            // Manager stays null until MessageWindowManager.SetMessageWindow registers itself, so
            // earlier taps do nothing.
            if (Manager != null)
            {
                Manager.ShowNext();
            }
        }
    }
}
