/*
 * Contract for swapping the additive scenes that make up a screen, stacking dialog scenes over it,
 * and refreshing the evolution button.
 */
using System.Collections.Generic;

namespace naichilab
{
    public interface ISceneSwitcher
    {
        void ChangeWindow(Windows window);

        Windows GetCurrentWindow();

        void ShowDialog(Dialogs dialog);

        void CloseDialog();

        List<Dialogs> GetCurrentDialogs();

        bool IsMultipleSceneLoaded();

        void UpdateEvoInfo();
    }
}
