/*
 * Asset holding one set of world-voice lines as two lists, one per language; WorldSerihuDictionary
 * returns one of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// 世界の声のセリフ 1 組（Resources/WorldSerihu）
    /// </summary>
    public class WorldSerihuScriptableObject : ScriptableObject
    {
        public List<string> LinesJapanese;
        public List<string> LinesEnglish;
    }
}
