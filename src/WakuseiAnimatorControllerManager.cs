/*
 * Swaps this Animator's controller for the one under Resources/AnimatorControllers/Wakusei named
 * after the character id's enum member.
 */
using UnityEngine;

namespace naichilab
{
    [RequireComponent(typeof(Animator))]
    public class WakuseiAnimatorControllerManager : MonoBehaviour
    {
        public void SetAnimatorController(CharacterId id)
        {
            GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("AnimatorControllers/Wakusei/" + id);
        }
    }
}
