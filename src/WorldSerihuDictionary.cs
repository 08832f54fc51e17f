/*
 * Loads every WorldSerihuScriptableObject under Resources/WorldSerihu once in Awake and hands out
 * one set at random, in Japanese or English as LanguageDetecter says.
 */
using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    public class WorldSerihuDictionary : MonoBehaviour
    {
        private WorldSerihuScriptableObject[] serihuSets;

        private void Awake()
        {
            serihuSets = Resources.LoadAll<WorldSerihuScriptableObject>("WorldSerihu");
        }

        public List<string> GetRandomSerihu()
        {
            // The int Random.Range excludes its maximum, so each index from 0 to Length minus 1 is
            // equally likely; with no assets loaded, index 0 is out of range.
            var serihu = serihuSets[Random.Range(0, serihuSets.Length)];
            // Returns the asset's own list, not a copy.
            return LanguageDetecter.IsJapanese ? serihu.LinesJapanese : serihu.LinesEnglish;
        }
    }
}
