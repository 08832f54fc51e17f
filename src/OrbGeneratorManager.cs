/*
 * Instantiates the Orb prefab from Resources as children of this object, tracking each kind
 * (standard, event, field change, reward bonus) in its own list under its own cap. Standard orbs
 * come one at a time from the timer; bonus counts owed are read from save data keys by
 * GenerateUpToLastSaved, which then zeroes each key. Destroyed orbs are pruned whenever counts are
 * taken, which frees their slots. LoadOrbPrefab and SetMaxOrbNumber must run before generating.
 */
using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// オーブを自分の子として生成し、種類ごとに数える
    /// </summary>
    public class OrbGeneratorManager : MonoBehaviour, IOrbGeneratorManager
    {
        /// <summary>
        /// 保存キー OrbGenerator_&lt;種類&gt;_Bonus の種類名。OrbNumber の引数と同じ順
        /// </summary>
        private static readonly string[] Kinds = { "Standard", "EventBonus", "FieldChangeBonus", "RewardBonus" };

        /// <summary>
        /// All caps start at 0, so nothing spawns until SetMaxOrbNumber is called.
        /// </summary>
        private int[] maxNumbers = new int[Kinds.Length];
        /// <summary>
        /// One list per kind in Kinds order.
        /// </summary>
        private readonly List<GameObject>[] orbs = { new List<GameObject>(), new List<GameObject>(), new List<GameObject>(), new List<GameObject>() };
        private GameObject orbPrefab;

        public void SetMaxOrbNumber(OrbNumber max)
        {
            maxNumbers = new[] { max.StandardOrb, max.EventOrb, max.FieldChangeOrb, max.RewardOrb };
        }

        public void LoadOrbPrefab()
        {
            orbPrefab = Resources.Load<GameObject>("Orb");
        }

        public void GenerateStandardOrb()
        {
            Generate(0, 1);
        }

        public OrbNumber GetOrbNumber()
        {
            return new OrbNumber(Count(0), Count(1), Count(2), Count(3));
        }

        public void GenerateUpToLastSaved()
        {
            var saveData = GameManager.Instance.SaveData;
            // The key for index 0 is OrbGenerator_Standard_Bonus, so owed standard orbs are read
            // too.
            for (int kind = 0; kind < Kinds.Length; kind++)
            {
                string key = "OrbGenerator_" + Kinds[kind] + "_Bonus";
                int owed = saveData.CurrentOrb(key);
                // A negative value spawns nothing but is still reset to 0.
                if (owed != 0)
                {
                    Generate(kind, owed);
                    // The key is zeroed even when the cap stopped Generate early, so the excess is
                    // lost. Example: cap 5, 3 present, 4 owed gives 2 new orbs and a stored 0.
                    saveData.CurrentOrb(key, 0);
                }
            }
        }

        private int Count(int kind)
        {
            // Destroyed orbs compare equal to null in Unity, so this drops them before counting.
            orbs[kind].RemoveAll(orb => orb == null);
            return orbs[kind].Count;
        }

        private void Generate(int kind, int number)
        {
            // The cap is rechecked on each pass, so number 0 or a full list spawns nothing.
            for (int i = 0; i < number && Count(kind) < maxNumbers[kind]; i++)
            {
                orbs[kind].Add(Instantiate(orbPrefab, transform));
            }
        }
    }
}
