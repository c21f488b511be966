using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.ViewClasses;
using SourceGrid;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The status colour dialog: boundaries edited in its grid are written back to the channel on
    /// OK, and a boundary outside its neighbours is refused.
    /// </summary>
    public class DlgStatusColorTests
    {
        private static T Field<T>(DlgStatusColor dlg, string name)
        {
            return (T)typeof(DlgStatusColor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
        }

        /// <summary>Shows the dialog for one channel with boundaries 0, 10, ... 50 and types into boundary 1.</summary>
        private static DlgStatusColor EditBoundary1(Channel channel, string text)
        {
            channel.Unit = "bar";
            channel.viewingOptions.statusRange = new double[] { 0, 10, 20, 30, 40, 50 };
            DlgStatusColor dlg = new DlgStatusColor();
            dlg.channels = new List<Channel> { channel };
            dlg.viewingOptions = new MeasurementViewingOptions();
            dlg.Show();
            Application.DoEvents();

            // Boundary 1 is column 6 of the channel row (row 2); a click there opens its editor.
            Grid grid = Field<Grid>(dlg, "grid");
            int x = grid.Columns[6].Width / 2;
            for (int c = 0; c < 6; c++)
            {
                x += grid.Columns[c].Width;
            }
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 2 * grid.DefaultHeight + grid.DefaultHeight / 2, 0) });
            Application.DoEvents();
            foreach (Control control in grid.Controls)
            {
                if (control is DevAge.Windows.Forms.DevAgeTextBox)
                {
                    control.Text = text;
                }
            }
            // Leaving the editor validates it.
            grid.Focus();
            Application.DoEvents();
            return dlg;
        }

        [Fact]
        public void EditedBoundaryIsStoredOnOk()
        {
            Channel channel = new Channel();
            DlgStatusColor dlg = EditBoundary1(channel, "15");

            Field<System.Windows.Forms.Button>(dlg, "buttonOK").PerformClick();

            Assert.Equal(15.0, channel.viewingOptions.statusRange[1]);
        }

        [Fact]
        public void BoundaryAboveItsUpperNeighbourDisablesOk()
        {
            Channel channel = new Channel();
            DlgStatusColor dlg = EditBoundary1(channel, "25");

            Assert.False(Field<System.Windows.Forms.Button>(dlg, "buttonOK").Enabled);
            dlg.Dispose();
        }
    }
}
