/*
 * Drives a measurement window through its dialogs and checks the channel data, the graph curve
 * and, where saved, the reloaded file. Each test gets a fresh main window with a file that is
 * saved and then reopened through the program's own code, so edits act on loaded data rather than
 * on objects the test built. A dialog is scripted by calling WhenShown before the menu click that
 * opens it modally, because that click does not return until the dialog closes; the modal loop's
 * message pump lets the timer fire. Message boxes are answered OK and counted by m_answer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SensoWin;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using SensoWin.ViewClasses;
using SourceGrid;
using Xunit;
using ZedGraph;

namespace Tests.App
{
    /// <summary>
    /// Editing a measurement from its window: table view, smoothing, text on the graph and status
    /// colours, each on a file made by the program's save path.
    /// </summary>
    public class EditDialogTests : IDisposable
    {
        /// <summary>
        /// A new directory per test instance keeps the files of different tests apart; Dispose uses
        /// its path to prune the recent-file list.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "edit-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started with only the program name, so no file is open until the constructor opens one.
        /// </summary>
        private readonly MDIParent m_parent = new MDIParent(new string[] { "SensoWin.exe" });
        /// <summary>
        /// Answers OK to every message box while the test runs; tests read its Count to see how
        /// many appeared.
        /// </summary>
        private readonly MainWindowTests.MessageBoxAnswer m_answer = new MainWindowTests.MessageBoxAnswer(DialogResult.OK);
        private readonly string m_file;
        private readonly MDIChild m_child;

        /// <summary>
        /// Saves an SMP measurement of two channels (10, 20, 30 ... every 10 ms) and opens it.
        /// </summary>
        public EditDialogTests()
        {
            Directory.CreateDirectory(m_dir);
            m_parent.Show();
            Measurement measurement = new Measurement();
            measurement.name = "test";
            measurement.SMType = Measurement.ServiceMasterType.SMP;
            measurement.interval = 10;
            foreach (string name in new[] { "pressure", "flow" })
            {
                Channel channel = new Channel();
                channel.SMType = Measurement.ServiceMasterType.SMP;
                // Gives A1 and A2, so a channel added later is expected to be named A3.
                channel.short_name = "A" + (measurement.channels.Count + 1);
                channel.Name = name;
                channel.Unit = "bar";
                channel.interval = 10;
                // Odd positions are 0 and each even position i holds 10·i, so index 0 is 0, index
                // 1 is 20, index 2 is 0 and index 39 is 400; the table tests rely on index 1 being
                // 20 and index 2 being 0.
                channel.actValues = Enumerable.Range(1, 40).Select(i => i % 2 == 0 ? 10.0 * i : 0.0).ToList();
                measurement.channels.Add(channel);
            }
            // This helper window exists only to carry the list and file name into saveChildWindow,
            // and it is disposed once the file is written.
            MDIChild saved = new MDIChild();
            saved.measurementList = new MeasurementList();
            saved.measurementList.measurements.Add(measurement);
            saved.measurementList.viewingOptions.createYAxis(measurement);
            m_file = Path.Combine(m_dir, "edit.scpm");
            saved.filename = m_file;
            Assert.True(m_parent.saveChildWindow(saved, false));
            saved.Dispose();

            m_parent.OpenLocalMeasurementFile(m_file);
            // m_child is the window opened from disk, not the helper; DoEvents lets the queued
            // window messages run before a test starts.
            m_child = (MDIChild)m_parent.ActiveMdiChild;
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_parent.Dispose();
            m_answer.Dispose();
            // Opening the file put it into the singleton settings' recent-file list, which would
            // outlive the test.
            BasicSettings.getInstance().lastFilesList.RemoveAll(file => file.StartsWith(m_dir));
        }

        /// <summary>
        /// Reads through the live window on each call; the graph curves are found by a Tag equal to
        /// this channel object.
        /// </summary>
        private Channel Pressure
        {
            get { return m_child.measurementList.measurements[0].channels[0]; }
        }

        /// <summary>
        /// Runs the action once on the dialog of type T as soon as it shows (the caller's modal
        /// loop keeps the timer going).
        /// </summary>
        private static void WhenShown<T>(Action<T> action) where T : Form
        {
            // Polls every 50 ms for a visible form of type T; the timer is disposed before the
            // action runs, so the action runs once even if it opens further modal loops.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg != null)
                {
                    timer.Dispose();
                    action(dlg);
                }
            };
            timer.Start();
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null, and
            // the call then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private void ClickMenu(string key)
        {
            // Matches by Text, so the menu must carry these key strings as its text; First throws
            // if no item matches.
            ToolStripMenuItem item = Items(m_parent.MainMenuStrip.Items).First(i => i.Text == key);
            item.PerformClick();
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // Walks depth-first in menu order and skips separators and any other items that are
            // not menu items.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in Items(item.DropDownItems))
                    yield return sub;
            }
        }

        /// <summary>
        /// Builds the graph's context menu at the screen point of the pressure curve's sample
        /// index and clicks its entry key.
        /// </summary>
        private void ClickGraphMenu(string key, int index)
        {
            ZedGraphControl zed = m_child.graph.Graph;
            CurveItem curve = zed.GraphPane.CurveList.First(c => c.Tag == Pressure);
            // Turns the sample's axis values into pixel coordinates on the pane, so the menu is
            // built as if the user had right-clicked on that point.
            PointF p = zed.GraphPane.GeneralTransform(curve.Points[index].X, curve.Points[index].Y, CoordType.AxisXYScale);
            ContextMenuStrip menu = new ContextMenuStrip();
            // Calls the graph's private menu builder directly with a new empty strip instead of
            // sending a real right-click; the Background state is passed as the object state.
            typeof(CtrlGraph).GetMethod("zedGraph_ContextMenuBuilder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_child.graph,
                new object[] { zed, menu, Point.Round(p), ZedGraphControl.ContextMenuObjectState.Background });
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == key).PerformClick();
        }

        /// <summary>Types the text into a grid cell through its editor, then leaves it.</summary>
        private static void TypeIntoCell(Grid grid, int row, int column, string text)
        {
            // x is the centre of the target column: half its width plus the widths of all columns
            // to its left. y assumes every row has DefaultHeight, so row 4 at a height of 20 gives
            // y = 90.
            int x = grid.Columns[column].Width / 2;
            for (int c = 0; c < column; c++)
                x += grid.Columns[c].Width;
            // Sends a left mouse-down to the grid through Control's protected OnMouseDown, which
            // opens the cell editor.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, row * grid.DefaultHeight + grid.DefaultHeight / 2, 0) });
            Application.DoEvents();
            // Single fails the test unless exactly one editor text box opened.
            grid.Controls.OfType<DevAge.Windows.Forms.DevAgeTextBox>().Single().Text = text;
            // Taking focus back from the editor ends the edit so the grid commits the text, and
            // DoEvents lets that happen.
            grid.Focus();
            Application.DoEvents();
        }

        private MeasurementList Reload()
        {
            // A second main window started with the file on its command line loads it the way the
            // program does at start-up; the list is returned after that window is disposed.
            using (MDIParent parent = new MDIParent(new string[] { "SensoWin.exe", m_file }))
            {
                return ((MDIChild)parent.MdiChildren.Single()).measurementList;
            }
        }

        /// <summary>Edits value 1 of the pressure channel in the table view (row 4, column 1).</summary>
        private void EditInTable(string text)
        {
            // Registered before the menu click, because the click blocks in the dialog's modal
            // loop until OK closes it.
            WhenShown<DlgTableView>(dlg =>
            {
                // Row 3 holds index 0, so row 4 is index 1, whose value before the edit is 20.
                TypeIntoCell(Field<Grid>(dlg, "grid"), 4, 1, text);
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickMenu("KEY_MENU_VIEW_TABLE");
        }

        [Fact]
        public void TableEditLandsInTheCurveAndTheSavedFile()
        {
            EditInTable("25");

            // The edit must reach both the channel data and the curve shown in the graph.
            Assert.Equal(25.0, Pressure.actValues[1]);
            Assert.Equal(25.0, m_child.graph.Graph.GraphPane.CurveList.First(c => c.Tag == Pressure).Points[1].Y);
            // Saving and then reloading shows the edit is written to the file and not only held in
            // memory.
            Assert.True(m_parent.saveChildWindow(m_child, false));
            Assert.Equal(25.0, Reload().measurements[0].channels[0].actValues[1]);
        }

        [Fact]
        public void TableIgnoresAValueThatIsNoNumber()
        {
            EditInTable("abc");

            // The non-number leaves the 20 in place, and the window reports no unsaved changes.
            Assert.Equal(20.0, Pressure.actValues[1]);
            Assert.False(m_child.HasChanges());
        }

        [Fact]
        public void TableEditInAMinColumnLandsInTheMinValues()
        {
            // A copy of the act values gives the channel a min series, which makes the table show
            // a min column beside the act column.
            Pressure.minValues = Pressure.actValues.ToList();
            WhenShown<DlgTableView>(dlg =>
            {
                // column 2 is the min column under the pressure name, which spans act and min
                TypeIntoCell(Field<Grid>(dlg, "grid"), 4, 2, "7");
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickMenu("KEY_MENU_VIEW_TABLE");

            Assert.Equal(7.0, Pressure.minValues[1]);
            // Only the min series changes; the act value at the same index keeps its 20.
            Assert.Equal(20.0, Pressure.actValues[1]);
        }

        [Fact]
        public void TableEditOfACoarseChannelLandsAtItsOwnIndex()
        {
            // sampled every 20 ms in a 10 ms measurement: value k shows in row 3 + 2k
            Pressure.interval = 20;
            WhenShown<DlgTableView>(dlg =>
            {
                // Value k sits in row 3 + 2k, so k = 1 is row 5.
                TypeIntoCell(Field<Grid>(dlg, "grid"), 5, 1, "25");
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickMenu("KEY_MENU_VIEW_TABLE");

            Assert.Equal(25.0, Pressure.actValues[1]);
            // Index 2, which row 7 would show, stays 0; a wrong mapping from rows to indices would
            // have changed it.
            Assert.Equal(0.0, Pressure.actValues[2]);
        }

        [Fact]
        public void NewTableChannelNeedsAllValuesAndInterpolationFillsThem()
        {
            WhenShown<DlgTableView>(dlg =>
            {
                // the new channel is column 1; values 5 at index 0 and 15 at index 2
                Grid grid = Field<Grid>(dlg, "grid");
                TypeIntoCell(grid, 3, 1, "5");
                TypeIntoCell(grid, 5, 1, "15");
                Field<Button>(dlg, "buttonOK").PerformClick();
                // The first OK, with values still missing, does not close the dialog; the message
                // box it raises is answered and counted.
                Assert.True(dlg.Visible);
                // Interpolation fills the empty cells, after which OK is accepted.
                Field<Button>(dlg, "buttonInterpol").PerformClick();
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickMenu("KEY_MENU_EDIT_INSERT_CHANNEL_TABLE");

            Assert.Equal(1, m_answer.Count);
            Channel added = m_child.measurementList.measurements[0].channels[2];
            Assert.Equal("A3", added.short_name);
            // Between 5 at index 0 and 15 at index 2, the filled index 1 is 10; the rise of 5 per
            // index carries on past the last typed value, so index 39 is 5 + 5·39 = 200.
            Assert.Equal(new double[] { 5, 10, 15 }, added.actValues.Take(3));
            Assert.Equal(200.0, added.actValues[39], 6);
            Assert.True(m_parent.saveChildWindow(m_child, false));
            Assert.Equal(added.actValues, Reload().measurements[0].channels[2].actValues);
        }

        [Fact]
        public void SmoothingReplacesTheChannelByItsFilteredCopy()
        {
            // The raw series is copied here because smoothing replaces the channel's values.
            List<double> raw = Pressure.actValues.ToList();
            WhenShown<DlgFilterBasicFunction>(dlg =>
            {
                // 50 Hz is the dialog's top entry for 10 ms; one step down smooths at 25 Hz
                Field<Button>(dlg, "buttonDn").PerformClick();
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            // Opens the filter dialog from the graph's context menu at sample 5 of the pressure
            // curve.
            ClickGraphMenu("KEY_DLG_FILTER_BASIC_FUNC_TITEL", 5);

            Assert.True(Pressure.Filtered);
            Assert.NotEqual(raw, Pressure.actValues);
            // The raw series alternates between 0 and peaks of up to 400; smoothing lowers the
            // peaks, which is checked from index 2 on.
            Assert.True(Pressure.actValues.Skip(2).Max() < raw.Max());
            // The curve must be redrawn from the filtered values.
            Assert.Equal(Pressure.actValues[10], m_child.graph.Graph.GraphPane.CurveList.First(c => c.Tag == Pressure).Points[10].Y, 6);
        }

        [Fact]
        public void SmoothingAboveTheFiltersLimitIsNotApplied()
        {
            List<double> raw = Pressure.actValues.ToList();
            WhenShown<DlgFilterBasicFunction>(dlg =>
            {
                // 50 Hz exceeds the filter's limit of a quarter of the 100 Hz sample rate
                Field<Button>(dlg, "buttonUp").PerformClick();
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickGraphMenu("KEY_DLG_FILTER_BASIC_FUNC_TITEL", 5);

            // Above the limit nothing changes: the channel is not marked as filtered and its
            // values are untouched.
            Assert.False(Pressure.Filtered);
            Assert.Equal(raw, Pressure.actValues);
        }

        [Fact]
        public void TextInsertedOnTheGraphIsSavedAndReloaded()
        {
            WhenShown<DlgTextPropertiesEx>(dlg =>
            {
                Field<TextBox>(dlg, "textBox").Text = "valve open";
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickGraphMenu("KEY_MENU_EDIT_INSERT_TEXT", 5);

            // The text shows as a TextObj on the pane and, after saving and reloading, as the
            // single stored text item.
            Assert.Contains(m_child.graph.Graph.GraphPane.GraphObjList.OfType<TextObj>(), t => t.Text == "valve open");
            Assert.True(m_parent.saveChildWindow(m_child, false));
            Assert.Equal("valve open", Reload().viewingOptions.textItems.Single().text);
        }

        [Fact]
        public void TextAnchoredToAChannelNeedsAChannel()
        {
            WhenShown<DlgTextPropertiesEx>(dlg =>
            {
                Field<TextBox>(dlg, "textBox").Text = "valve open";
                // Choosing the channel anchor without ticking a channel makes OK raise a message.
                Field<ComboBox>(dlg, "comboBoxAnchor").SelectedIndex = (int)TextItem.AnchorType.eChannel;
                Field<Button>(dlg, "buttonOK").PerformClick();
                // the message keeps the dialog open; with a channel ticked, OK inserts the text
                WhenShown<DlgTextPropertiesEx>(open =>
                {
                    Field<SensoWin.ViewClasses.CheckBoxComboBox.CheckBoxComboBox>(open, "checkBoxComboBoxChannels").CheckBoxItems[0].Checked = true;
                    Field<Button>(open, "buttonOK").PerformClick();
                });
            });
            ClickGraphMenu("KEY_MENU_EDIT_INSERT_TEXT", 5);

            // Only the first OK raised a message.
            Assert.Equal(1, m_answer.Count);
            Assert.Equal("valve open", m_child.measurementList.viewingOptions.textItems.Single().text);
        }

        [Fact]
        public void StatusColoursShowInTheBarViewOfARecording()
        {
            // Six boundaries give five bands, and the first band is coloured red.
            Pressure.viewingOptions.statusRange = new double[] { 0, 10, 20, 30, 40, 50 };
            Pressure.viewingOptions.statusColor[0] = Color.Red;
            // The bar view is shown for a recording, so the window is put into online mode before
            // switching to it.
            m_child.OnlineMode = MDIChild.OnlineModeType.eOnlineMeasure;
            m_child.changeView(MDIChild.ViewType.eBarGraph);
            WhenShown<DlgStatusColor>(dlg =>
            {
                // boundary 1 of the first channel: row 2, column 6
                TypeIntoCell(Field<Grid>(dlg, "grid"), 2, 6, "15");
                Field<Button>(dlg, "buttonOK").PerformClick();
            });
            ClickMenu("KEY_MENU_EDIT_STATUS_COLOR");

            // Finds the bar view bound to the pressure channel among all nested controls, then the
            // progress bar inside it.
            SensoWin.ViewClasses.ExtendedControls.ProgressBar bar = Descendants(m_child).OfType<CtrlChannelBarGraphView>()
                .First(v => v.channel == Pressure).Controls.Find("progressBarValue", true).Cast<SensoWin.ViewClasses.ExtendedControls.ProgressBar>().Single();
            // The first band keeps its red colour, and its drawn width follows the edited
            // boundary.
            Assert.Equal(Color.Red.ToArgb(), bar.Bgnd_Color_1.ToArgb());
            Assert.Equal(30.0, bar.Bgnd_Color_Width_1, 6);
            // Puts the window back offline before Dispose tears the parent down.
            m_child.OnlineMode = MDIChild.OnlineModeType.eOffline;
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Visits the whole control tree in pre-order.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                    yield return d;
            }
        }
    }
}
