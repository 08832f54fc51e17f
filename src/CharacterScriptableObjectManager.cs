using System.Linq;
using UnityEngine;

namespace naichilab
{
    public class CharacterScriptableObjectManager : MonoBehaviour
    {
        public CharacterScriptableObject GetCurrentCharacter()
        {
            var id = GameManager.Instance.SaveData.CharacterId();
            return Resources.LoadAll<CharacterScriptableObject>("Characters").First(c => c.Id == id);
        }
    }
}
