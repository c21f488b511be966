/*
 * Shows one channel's filtered actual, minimum and maximum, each converted from the channel's own
 * unit into the unit the viewing options choose, inside a group box titled by the channel. The
 * owner sets channel and viewingOptions, neither of which redraws, then calls updateView for the
 * title, colour strip and unit. updateViewData refreshes only the numbers and is virtual, so other
 * tiles can show different data.
 */
using System.Drawing;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Numeric tile of the value view: the filtered actual value of one channel in its viewing
    /// unit, with the filtered minimum and maximum below it.
    /// </summary>
    public class CtrlChannelValueView : UserControl, IChannelView
    {
        private Channel m_channel;
        private MeasurementViewingOptions m_viewingOptions;

        protected GroupBox groupBoxChannel = new GroupBox();
        protected Panel panelColor = new Panel();
        protected Label labelValue = new Label();
        protected Label labelUnit = new Label();
        protected Label labelMin = new Label();
        protected Label labelMax = new Label();

        /// <summary>
        /// Controls are laid out by hand in a 250 by 112 tile, and subclasses add their own
        /// controls to groupBoxChannel at the same coordinates.
        /// </summary>
        public CtrlChannelValueView()
        {
            panelColor.Location = new Point(10, 19);
            panelColor.Size = new Size(102, 3);
            labelValue.Location = new Point(10, 30);
            labelValue.Size = new Size(170, 36);
            labelValue.BackColor = Color.Black;
            labelValue.ForeColor = Color.LightGreen;
            labelValue.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            labelValue.TextAlign = ContentAlignment.MiddleRight;
            labelUnit.Location = new Point(186, 40);
            labelUnit.AutoSize = true;
            labelMin.Location = new Point(10, 70);
            labelMin.AutoSize = true;
            labelMax.Location = new Point(10, 88);
            labelMax.AutoSize = true;
            groupBoxChannel.Dock = DockStyle.Fill;
            groupBoxChannel.Controls.AddRange(new Control[] { panelColor, labelValue, labelUnit, labelMin, labelMax });
            Controls.Add(groupBoxChannel);
            Size = new Size(250, 112);
        }

        public void updateView()
        {
            // Until both channel and viewingOptions are set, the tile keeps its empty built state.
            if (m_channel == null || m_viewingOptions == null)
                return;
            groupBoxChannel.Text = m_channel.inputTypeName + " " + m_channel.short_name + " " + m_channel.Name;
            // The strip takes its colour and line width from the channel's own viewing options, as
            // its graph curve does.
            panelColor.BackColor = m_channel.viewingOptions.color;
            panelColor.Height = m_channel.viewingOptions.width;
            labelUnit.Text = m_viewingOptions.getViewingUnit(m_channel);
            updateViewData();
        }

        public virtual void updateViewData()
        {
            if (m_channel == null || m_viewingOptions == null)
                return;
            // The minimum and maximum labels start with the localized words loaded by key.
            StringLoader sl = StringLoader.getInstance();
            string vUnit = m_viewingOptions.getViewingUnit(m_channel);
            // Each value passes through UnitConverter from Channel.Unit into vUnit, the same unit
            // that labelUnit shows.
            labelValue.Text = ValFormat.StdFormat(UnitConverter.convertValue(m_channel.filteredACT, m_channel.Unit, vUnit));
            labelMin.Text = sl.LoadString("KEY_DATA_VIEW_TYPE_MIN") + " " + ValFormat.StdFormat(UnitConverter.convertValue(m_channel.filteredMIN, m_channel.Unit, vUnit));
            labelMax.Text = sl.LoadString("KEY_DATA_VIEW_TYPE_MAX") + " " + ValFormat.StdFormat(UnitConverter.convertValue(m_channel.filteredMAX, m_channel.Unit, vUnit));
        }

        public Channel channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set { m_viewingOptions = value; }
        }
    }
}
