using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// キャラクターのデータ（Resources/Characters）
    /// </summary>
    public class CharacterScriptableObject : ScriptableObject
    {
        public CharacterId Id;
        public string NameJapanese;
        public string NameEnglish;

        public string GetCharacterName()
        {
            return LanguageDetecter.IsJapanese ? NameJapanese : NameEnglish;
        }
    }
}
