using System;
using System.Collections.Generic;

namespace naichilab
{
    public interface IMessageWindowManager
    {
        void SetMessageWindow(MessageWindow window);

        /// <summary>
        /// 1 行として表示する
        /// </summary>
        void Write(string message);

        /// <summary>
        /// 先頭の行を表示し、ウィンドウがタップされるたびに次の行を表示する
        /// </summary>
        void Write(List<string> messages);

        /// <summary>
        /// 最後の行が表示されたときに一度だけ呼ばれる
        /// </summary>
        void SetCompletedCallback(Action callback);

        void ShowNext();
    }
}
