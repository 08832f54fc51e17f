using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// イベントのデータ（Resources/Events）
    /// </summary>
    public class EventScriptableObject : ScriptableObject
    {
        public List<string> SelectionsJapanese;
        public List<string> SelectionsEnglish;

        public List<string> GetSelections()
        {
            return LanguageDetecter.IsJapanese ? SelectionsJapanese : SelectionsEnglish;
        }
    }
}
