/*
 * Scene identifiers whose values come implicitly from declaration order starting at 0, so
 * SplashLogos is 0 and Background_Home is 3.
 */
using System;
using UnityEngine;

namespace naichilab
{
    [Serializable]
    public enum Scenes
    {
        /// <summary>
        /// Values follow position, so inserting or reordering members shifts every later number and
        /// changes what stored integers mean.
        /// </summary>
        SplashLogos,
        Title,
        Opening,

        // 背景系
        Background_Home,
        Background_Neon,
        Background_Park,
        Background_Shrine,
        Background_Sweets,
        Background_Evolution,
        Background_Zukan,
        Background_Wakusei,

        FrontUI_Menu,

        Debug_Prefs,
        Dialog_FieldSelect,
        Dialog_Status,
        Dialog_Help,
        Dialog_Setting,
        Dialog_Review,
        Dialog_ReviewEnding,
        Dialog_ClearHint,

        Dialog_TutorialShinka,
        Dialog_TutorialOdekake,
        Dialog_WakuseiEndConfirm,
    }
}
