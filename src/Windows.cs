/*
 * Window identifiers with explicit values 0 to 7, so reordering keeps each number.
 */
using System;
using UnityEngine;

namespace naichilab
{
    [Serializable]
    public enum Windows
    {
        SplashLogos = 0

        , Title = 1
        , Opening = 2
        , Field = 3
        , Zukan = 4
        , Debug = 5
        , Evolution = 6
        , Wakusei = 7
    }
}
