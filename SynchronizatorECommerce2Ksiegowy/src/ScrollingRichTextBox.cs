/*
 * The log pane: a RichTextBox that can scroll to its last line.
 */
using System.Windows.Forms;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class ScrollingRichTextBox : RichTextBox
    {
        public void ScrollToBottom()
        {
            SelectionStart = TextLength;
            ScrollToCaret();
        }
    }
}
