using UnityEngine;

namespace naichilab
{
    [RequireComponent(typeof(Animator))]
    public class CharacterAnimatorControllerManager : MonoBehaviour
    {
        public void SetAnimatorController(CharacterId id)
        {
            GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("AnimatorControllers/Character/" + id);
        }
    }
}
