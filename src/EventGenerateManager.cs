using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// EventDictionary から選んだイベントの選択肢を下部ボタン画面に出し、動画・世界の声ボタンのカウントを進める
    /// </summary>
    public class EventGenerateManager : MonoBehaviour, IEventGenerateManager
    {
        public void Generate()
        {
            var gameManager = GameManager.Instance;
            // 下部ボタン画面がない（タイトルなど）間はイベントを出さない
            if (!gameManager.FrontUIManager.HasBottomButtonsController())
            {
                return;
            }

            gameManager.FrontUIManager.SetEventSelections(gameManager.EventDictionary.GetRandomEvent());
            gameManager.VideoAdsManager.EventCountDown();
            gameManager.WorldSerihuButtonManager.EventCountDown();
        }
    }
}
