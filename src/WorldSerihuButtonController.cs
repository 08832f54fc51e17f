/*
 * Button view for the world-voice feature: its click goes to WorldSerihuButtonManager, which then
 * shows and hides it by activating the GameObject and toggles its image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{
    /// <summary>
    /// 世界の声ボタン（FrontUI_Menu）。Awake で WorldSerihuButtonManager に登録する。
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class WorldSerihuButtonController : MonoBehaviour, IWorldSerihuButtonController
    {
        [SerializeField] private Image Image;

        private void Awake()
        {
            // GameManager.Instance must be findable by the time this object awakes.
            var manager = GameManager.Instance.WorldSerihuButtonManager;
            GetComponent<Button>().onClick.AddListener(manager.WorldSerihuButtonClickedCallback);
            // Registration makes the manager call Reset, so the button starts hidden unless the
            // manager is already controllable.
            manager.SetWorldSerihuButtonController(this);
        }

        public void In()
        {
            gameObject.SetActive(true);
        }

        public void Out()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Leaves the object inactive with its image enabled, ready for the next In.
        /// </summary>
        public void Reset()
        {
            Out();
            ShowImage();
        }

        public void ShowImage()
        {
            // Image is set in the inspector; only the image is toggled, the button object stays
            // active.
            Image.enabled = true;
        }

        public void HideImage()
        {
            Image.enabled = false;
        }
    }
}
