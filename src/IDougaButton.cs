namespace naichilab
{
    /// <summary>
    /// 動画広告ボタン。IWorldSerihuButtonController と同じ形。
    /// </summary>
    public interface IDougaButton
    {
        void In();

        void Out();

        void Reset();

        void ShowImage();

        void HideImage();
    }
}
