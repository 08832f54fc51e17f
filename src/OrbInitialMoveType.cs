/*
 * Initial move kinds for an orb; None is 0, the default value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{
    public enum OrbInitialMoveType
    {
        None,
        Natual,
        Event,
    }
}
