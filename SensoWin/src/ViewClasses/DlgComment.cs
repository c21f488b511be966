/*
 * Edits a comment's body, header and footer as rich text on three tab pages. The caller assigns
 * the encoded properties before showing the dialog and reads them back after OK. The setters go
 * through SetRtf, and the getters return the editors' RTF. Every toolbar action finds the current
 * editor through Editor, so it works on whichever page is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// RTF editor for a comment with its header and footer, one page each. The encoded values are
    /// the RTF code; plain text is taken as it is.
    /// </summary>
    public class DlgComment : Form
    {
        private RichTextBox richTextBoxText = new RichTextBox();
        private RichTextBox richTextBoxHeader = new RichTextBox();
        private RichTextBox richTextBoxFooter = new RichTextBox();
        private TabControl tabControl = new TabControl();

        public DlgComment()
        {
            StringLoader sl = StringLoader.getInstance();
            Text = sl.LoadString("KEY_DLG_COMMENT_TITLE");
            ClientSize = new Size(600, 420);
            StartPosition = FormStartPosition.CenterParent;
            // The chained assignment sets ShowInTaskbar to false and then gives MinimizeBox the
            // same value.
            MinimizeBox = ShowInTaskbar = false;

            AddPage(sl.LoadString("KEY_DLG_COMMENT_TITLE"), richTextBoxText);
            AddPage(sl.LoadString("KEY_DLG_COMMENT_HEADER"), richTextBoxHeader);
            AddPage(sl.LoadString("KEY_DLG_COMMENT_FOOTER"), richTextBoxFooter);
            tabControl.Dock = DockStyle.Fill;

            // The tools act on the editor of the selected page.
            ToolStrip tools = new ToolStrip();
            AddTool(tools, "KEY_DLG_COMMENT_MENU_OPEN", delegate
            {
                OpenFileDialog dlg = new OpenFileDialog { Filter = sl.LoadString("KEY_FILE_FILTER_RTF") };
                if (dlg.ShowDialog() == DialogResult.OK)
                    Editor.LoadFile(dlg.FileName);
            });
            AddTool(tools, "KEY_DLG_COMMENT_MENU_SAVE", delegate
            {
                SaveFileDialog dlg = new SaveFileDialog { Filter = sl.LoadString("KEY_FILE_FILTER_RTF") };
                if (dlg.ShowDialog() == DialogResult.OK)
                    Editor.SaveFile(dlg.FileName);
            });
            AddTool(tools, "KEY_DLG_COMMENT_MENU_FONT", delegate
            {
                // SelectionFont is null when the selection mixes fonts, so the editor's base font
                // is offered instead.
                FontDialog dlg = new FontDialog { Font = Editor.SelectionFont ?? Editor.Font, ShowColor = true, Color = Editor.SelectionColor };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Font and colour change only the selected text, or the typing style at the
                    // caret when nothing is selected.
                    Editor.SelectionFont = dlg.Font;
                    Editor.SelectionColor = dlg.Color;
                }
            });
            AddTool(tools, "KEY_DLG_COMMENT_CUT", delegate { Editor.Cut(); });
            AddTool(tools, "KEY_DLG_COMMENT_COPY", delegate { Editor.Copy(); });
            AddTool(tools, "KEY_DLG_COMMENT_PASTE", delegate { Editor.Paste(); });
            AddTool(tools, "KEY_DLG_COMMENT_LEFT_HINT", delegate { Editor.SelectionAlignment = HorizontalAlignment.Left; });
            AddTool(tools, "KEY_DLG_COMMENT_CENTER_HINT", delegate { Editor.SelectionAlignment = HorizontalAlignment.Center; });
            AddTool(tools, "KEY_DLG_COMMENT_RIGHT_HINT", delegate { Editor.SelectionAlignment = HorizontalAlignment.Right; });

            Button buttonOK = new Button { Text = sl.LoadString("KEY_OK"), DialogResult = DialogResult.OK, AutoSize = true };
            Button buttonCancel = new Button { Text = sl.LoadString("KEY_CANCEL"), DialogResult = DialogResult.Cancel, AutoSize = true };
            // RightToLeft flow puts the first-added Cancel at the right edge and OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            CancelButton = buttonCancel;

            // Adding the Fill-docked tab control first gives it the lowest z-order index, so it is
            // docked last and takes only the space the toolbar and the bottom button row leave.
            Controls.Add(tabControl);
            Controls.Add(tools);
            Controls.Add(buttons);
        }

        private RichTextBox Editor
        {
            // Relies on AddPage putting the editor in as the page's only control, so Controls[0]
            // is always that page's RichTextBox.
            get { return (RichTextBox)tabControl.SelectedTab.Controls[0]; }
        }

        private void AddPage(string title, RichTextBox editor)
        {
            TabPage page = new TabPage(title);
            editor.Dock = DockStyle.Fill;
            page.Controls.Add(editor);
            tabControl.TabPages.Add(page);
        }

        private static void AddTool(ToolStrip tools, string key, EventHandler click)
        {
            StringLoader sl = StringLoader.getInstance();
            ToolStripButton button = new ToolStripButton(sl.LoadString(key), null, click) { DisplayStyle = ToolStripItemDisplayStyle.Text };
            // The tooltip key gets "_HINT" appended unless it already ends with it:
            // "KEY_DLG_COMMENT_CUT" looks up "KEY_DLG_COMMENT_CUT_HINT", while
            // "KEY_DLG_COMMENT_LEFT_HINT" serves as both label and tooltip.
            button.ToolTipText = sl.LoadString(key.EndsWith("_HINT") ? key : key + "_HINT");
            tools.Items.Add(button);
        }

        private static void SetRtf(RichTextBox editor, string value)
        {
            // Only text starting with the RTF header is parsed as RTF; anything else is shown
            // literally, and null becomes an empty editor.
            if (value != null && value.StartsWith(@"{\rtf"))
                editor.Rtf = value;
            else
                editor.Text = value ?? "";
        }

        public string encodedText
        {
            // Always returns RTF, so a value set as plain text comes back wrapped in RTF code.
            get { return richTextBoxText.Rtf; }
            set { SetRtf(richTextBoxText, value); }
        }

        public string encodedHeader
        {
            get { return richTextBoxHeader.Rtf; }
            set { SetRtf(richTextBoxHeader, value); }
        }

        public string encodedFooter
        {
            get { return richTextBoxFooter.Rtf; }
            set { SetRtf(richTextBoxFooter, value); }
        }
    }
}
