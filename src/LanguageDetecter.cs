/*
 * Reads the language preference from save data, so GameManager.Instance must already exist.
 */
namespace naichilab
{
    public class LanguageDetecter
    {
        public static bool IsJapanese
        {
            get
            {
                return GameManager.Instance.SaveData.IsJapanese;
            }
        }
    }
}
