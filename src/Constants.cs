using UnityEngine;

namespace naichilab
{
    public static class Constants
    {
        public static readonly Color ButtonNormalColor = new Color(1f, 0.6f, 0.2f);
        public static readonly Color ButtonDisabledColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public static readonly Color ColorWhite = Color.white;
    }
}
