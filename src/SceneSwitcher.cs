/*
 * Tracks which additive scenes make up the current screen and which dialog scenes are open.
 * ChangeWindow closes every dialog, starts unloading the previous screen's scenes, records the new
 * window, loads its scenes from the GetScenes table, and on the Field screen spawns bonus orbs
 * owed in save data. Dialog scenes are named Dialog_ plus the enum name. UpdateEvoInfo pushes the
 * evolution button state from settings and save data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace naichilab
{
    /// <summary>
    /// 画面（Windows）を構成するシーンを読み込み、前の画面とダイアログのシーンを閉じる。
    /// </summary>
    public class SceneSwitcher : MonoBehaviour, ISceneSwitcher
    {
        /// <summary>
        /// Holds the enum's zero value until the first ChangeWindow.
        /// </summary>
        private Windows currentWindow;
        /// <summary>
        /// Scenes loaded for the current screen, kept so the next ChangeWindow unloads exactly
        /// those.
        /// </summary>
        private readonly List<Scenes> windowScenes = new List<Scenes>();
        private readonly List<Dialogs> dialogs = new List<Dialogs>();

        public void ChangeWindow(Windows window)
        {
            CloseDialog();
            foreach (var scene in windowScenes)
            {
                // Unloads are asynchronous and not awaited, so old and new scenes can be loaded
                // together for a short time; scene names are the enum member names.
                SceneManager.UnloadSceneAsync(scene.ToString());
            }
            windowScenes.Clear();

            // 読み込まれるシーンが現在の画面を参照できるよう、先に切り替える
            currentWindow = window;
            windowScenes.AddRange(GetScenes(window));
            foreach (var scene in windowScenes)
            {
                // Additive LoadScene finishes on a later frame, not within this call.
                SceneManager.LoadScene(scene.ToString(), LoadSceneMode.Additive);
            }

            if (window == Windows.Field)
            {
                // Spawns bonus orbs recorded in save data each time the Field screen is entered.
                GameManager.Instance.OrbGenerator.GenerateUpToLastSaved();
            }
        }

        private static Scenes[] GetScenes(Windows window)
        {
            // Example: Zukan gives its background plus the shared FrontUI_Menu; any window without
            // a case gives SplashLogos.
            switch (window)
            {
                case Windows.Field:
                    return new[] { Scenes.Background_Home, Scenes.FrontUI_Menu };
                case Windows.Zukan:
                    return new[] { Scenes.Background_Zukan, Scenes.FrontUI_Menu };
                case Windows.Wakusei:
                    return new[] { Scenes.Background_Wakusei, Scenes.FrontUI_Menu };
                case Windows.Evolution:
                    return new[] { Scenes.Background_Evolution, Scenes.FrontUI_Menu };
                case Windows.Title:
                    return new[] { Scenes.Title };
                case Windows.Opening:
                    return new[] { Scenes.Opening };
                case Windows.Debug:
                    return new[] { Scenes.Debug_Prefs };
                default:
                    return new[] { Scenes.SplashLogos };
            }
        }

        public Windows GetCurrentWindow()
        {
            return currentWindow;
        }

        public void ShowDialog(Dialogs dialog)
        {
            // A dialog shown twice is listed and loaded twice.
            dialogs.Add(dialog);
            SceneManager.LoadScene("Dialog_" + dialog, LoadSceneMode.Additive);
        }

        public void CloseDialog()
        {
            // Closes every open dialog together, not just the most recent one.
            foreach (var dialog in dialogs)
            {
                SceneManager.UnloadSceneAsync("Dialog_" + dialog);
            }
            dialogs.Clear();
        }

        public List<Dialogs> GetCurrentDialogs()
        {
            // Returns a copy, so callers cannot change the tracked list.
            return new List<Dialogs>(dialogs);
        }

        public bool IsMultipleSceneLoaded()
        {
            // True whenever two or more scenes are loaded at once, whichever they are.
            return SceneManager.sceneCount > 1;
        }

        public void UpdateEvoInfo()
        {
            var gameManager = GameManager.Instance;
            int need = gameManager.Setting.GetNeedOrbCountForEvolution();
            // Passes whether Field is the current screen, whether owned orbs meet the requirement,
            // and the requirement; with need 10, 9 owned gives false and 10 gives true.
            gameManager.FrontUIManager.SetEvoButtonState(
                currentWindow == Windows.Field,
                gameManager.SaveData.PossessionOrb() >= need,
                need);
        }
    }
}
