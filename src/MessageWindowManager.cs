/*
 * Feeds lines to a MessageWindow one at a time: Write replaces the queue and shows the first line
 * at once, and each later ShowNext, usually a tap on the window, shows the next. A one-shot
 * callback runs as the last line appears. SetMessageWindow must come before Write.
 */
using System;
using System.Collections.Generic;

namespace naichilab
{
    public class MessageWindowManager : IMessageWindowManager
    {
        private MessageWindow window;
        private readonly Queue<string> remaining = new Queue<string>();
        private Action completedCallback;

        public void SetMessageWindow(MessageWindow window)
        {
            this.window = window;
            window.Manager = this;
        }

        public void Write(string message)
        {
            Write(new List<string> { message });
        }

        public void Write(List<string> messages)
        {
            // Lines still pending from an earlier Write are dropped, not appended to.
            remaining.Clear();
            foreach (var message in messages)
            {
                remaining.Enqueue(message);
            }
            ShowNext();
        }

        public void SetCompletedCallback(Action callback)
        {
            completedCallback = callback;
        }

        public void ShowNext()
        {
            // Also covers Write with an empty list: nothing is shown and the callback does not
            // run.
            if (remaining.Count == 0)
            {
                return;
            }
            window.SetText(remaining.Dequeue());

            // Example: Write of three lines shows the first; the second tap shows the third and
            // empties the queue, so the callback runs then, not on a further tap.
            if (remaining.Count == 0 && completedCallback != null)
            {
                // Cleared before the call, so a callback that registers a new callback keeps the
                // new one.
                var callback = completedCallback;
                completedCallback = null;
                callback();
            }
        }
    }
}
