// Stand-in for Khendys.Controls.ExRichTextBox (a RichTextBox that inserts text in a given font);
// written from its callers, only the members the program uses.
using System.Drawing;
using System.Windows.Forms;

namespace Khendys.Controls
{
    public class ExRichTextBox : RichTextBox
    {
        /// <summary>
        /// Inserts the text at the caret in the given font and leaves the caret after it;
        /// "\r\n" becomes one line break.
        /// </summary>
        public void InsertTextAsRtf(string text, Font font)
        {
            // The font is set on the inserted range afterwards: Mono gives text typed in mid-line
            // the font of the text before it.
            string plain = text.Replace("\r\n", "\n");
            int start = SelectionStart;
            SelectedText = plain;
            Select(start, plain.Length);
            SelectionFont = font;
            SelectionColor = Color.Black;
            Select(start + plain.Length, 0);
        }

        /// <summary>Appends the text at the end in the control's font.</summary>
        public void AppendTextAsRtf(string text)
        {
            Select(TextLength, 0);
            InsertTextAsRtf(text, Font);
        }
    }
}
