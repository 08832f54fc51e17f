using System.Collections.Generic;

namespace naichilab
{
    public interface ISceneSwitcher
    {
        void ChangeWindow(Windows window);

        Windows GetCurrentWindow();

        void ShowDialog(Dialogs dialog);

        /// <summary>
        /// 開いているダイアログをすべて閉じる
        /// </summary>
        void CloseDialog();

        List<Dialogs> GetCurrentDialogs();

        bool IsMultipleSceneLoaded();

        /// <summary>
        /// 成長ボタンの表示を現在の画面と所持オーブ数に合わせる
        /// </summary>
        void UpdateEvoInfo();
    }
}
