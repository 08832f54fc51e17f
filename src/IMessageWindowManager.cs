/*
 * Contract for feeding lines of text into one MessageWindow, one line per ShowNext, with a
 * callback after the last line.
 */
using System;
using System.Collections.Generic;

namespace naichilab
{
    public interface IMessageWindowManager
    {
        void SetMessageWindow(MessageWindow window);

        void Write(string message);

        void Write(List<string> messages);

        void SetCompletedCallback(Action callback);

        void ShowNext();
    }
}
