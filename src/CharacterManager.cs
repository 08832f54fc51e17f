using UnityEngine;

namespace naichilab
{
    public class CharacterManager : MonoBehaviour, ICharacterManager
    {
        [SerializeField] private GameObject Character;

        public void HideCharacter()
        {
            Character.SetActive(false);
        }
    }
}
