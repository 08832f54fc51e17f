/*
 * On Start, replaces this object's Image sprite with enSprite when the saved language is not
 * Japanese; for Japanese the sprite set in the editor stays.
 */
using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{
    public class ImageLocalizer : MonoBehaviour
    {
        public Sprite enSprite;

        private void Start()
        {
            Image obj = GetComponent<Image>();

            if (!LanguageDetecter.IsJapanese)
            {
                obj.sprite = enSprite;
            }
        }
    }
}
