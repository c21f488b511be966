using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SensoWin.DataClasses;

namespace SensoWin.ViewClasses
{
    /// <summary>
    /// Gauge view: one CtrlChannelGaugeView per visible channel, kept in step with the channel
    /// list the same way CtrlValueView keeps its tiles.
    /// </summary>
    public class CtrlGaugeView : UserControl, IChannelListView
    {
        private List<Channel> m_channels;
        private MeasurementViewingOptions m_viewingOptions;
        private FlowLayoutPanel flowLayoutPanelGauges;

        public CtrlGaugeView()
        {
            flowLayoutPanelGauges = new FlowLayoutPanel();
            flowLayoutPanelGauges.AutoScroll = true;
            flowLayoutPanelGauges.Dock = DockStyle.Fill;
            flowLayoutPanelGauges.Name = "flowLayoutPanelGauges";
            Controls.Add(flowLayoutPanelGauges);
            Name = "CtrlGaugeView";
        }

        public void updateView()
        {
            if (m_channels == null || m_viewingOptions == null)
                return;

            // drop views whose channel left the list or is hidden (on a copy of the list)
            foreach (Control c in flowLayoutPanelGauges.Controls.Cast<Control>().ToList())
            {
                IChannelView v = c as IChannelView;
                if (v != null && (!m_channels.Contains(v.channel) || !v.channel.viewingOptions.visible))
                {
                    flowLayoutPanelGauges.Controls.Remove(c);
                    c.Dispose();
                }
            }

            foreach (Channel ch in m_channels)
            {
                if (!ch.viewingOptions.visible)
                    continue;
                IChannelView v = flowLayoutPanelGauges.Controls.OfType<IChannelView>().FirstOrDefault(d => d.channel == ch);
                if (v == null)
                {
                    v = new CtrlChannelGaugeView();
                    v.channel = ch;
                    flowLayoutPanelGauges.Controls.Add((Control)v);
                }
                v.viewingOptions = m_viewingOptions;
                v.updateView();
                v.updateViewData();
            }
        }

        public void updateViewData()
        {
            if (m_channels == null || m_viewingOptions == null)
                return;
            // reconciles the views first, so newly visible channels get data in the same pass
            updateView();
        }

        public List<Channel> channels
        {
            get { return m_channels; }
            set { m_channels = value; }
        }

        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set { m_viewingOptions = value; }
        }
    }
}
