using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{
    /// <summary>
    /// 動画広告ボタン（FrontUI_Menu）。Awake で VideoAdsManager に登録する。
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class DougaButton : MonoBehaviour, IDougaButton
    {
        [SerializeField] private Image Image;

        private void Awake()
        {
            var manager = GameManager.Instance.VideoAdsManager;
            GetComponent<Button>().onClick.AddListener(manager.DougaButtonClickedCallback);
            manager.SetDougaButton(this);
        }

        public void In()
        {
            gameObject.SetActive(true);
        }

        public void Out()
        {
            gameObject.SetActive(false);
        }

        public void Reset()
        {
            Out();
            ShowImage();
        }

        public void ShowImage()
        {
            Image.enabled = true;
        }

        public void HideImage()
        {
            Image.enabled = false;
        }
    }
}
