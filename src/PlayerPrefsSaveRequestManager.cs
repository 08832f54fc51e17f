/*
 * Component that declares no members beyond MonoBehaviour.
 */
using UnityEngine;

namespace naichilab
{
    public class PlayerPrefsSaveRequestManager : MonoBehaviour
    {
    }
}
