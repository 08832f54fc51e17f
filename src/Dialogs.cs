namespace naichilab
{
    /// <summary>
    /// 各ダイアログは同じ名前の Dialog_ シーン（Scenes）を開く。
    /// </summary>
    public enum Dialogs
    {
        Help,
        ReviewEnding,
        ClearHint,
        TutorialOdekake,
    }
}
