/*
 * Keeps a flow panel of per-channel value views in step with a list of channels and their
 * visibility flags. updateView removes views whose channel is gone or hidden and creates views for
 * new visible channels. It then refreshes each view's setup. updateViewData first runs updateView,
 * then pushes live data into each remaining view. Both methods do nothing until channels and
 * viewingOptions are set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SensoWin.Communication;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses
{
    public partial class CtrlValueView : UserControl, IChannelListView
    {
        private List<Channel> m_channels;
        private MeasurementViewingOptions m_viewingOptions;

        public CtrlValueView()
        {
            InitializeComponent();
        }

        public void updateView()
        {
            if (m_channels == null || m_viewingOptions == null)
                return;

            //Remove Controls
            foreach (Control c in flowLayoutPanelValues.Controls.Cast<Control>().ToList())
            {
                if (c is IChannelView)
                {
                    // A view is removed when its channel has left the list or has been hidden.
                    // Removed views are disposed here because the panel no longer owns them.
                    if (!m_channels.Contains(((IChannelView)c).channel) || !((IChannelView)c).channel.viewingOptions.visible)
                    {
                        flowLayoutPanelValues.Controls.Remove(c);
                        c.Dispose();
                    }
                }
            }

            //Add/Update View
            foreach (Channel ch in m_channels)
            {
                if (ch.viewingOptions.visible)
                {
                    Control c = null;
                    // Looks for an existing view whose channel matches with ==. A channel listed
                    // twice therefore still gets only one view.
                    foreach (Control d in flowLayoutPanelValues.Controls)
                    {
                        if (d is IChannelView)
                        {
                            if (ch == ((IChannelView)d).channel)
                            {
                                c = d;
                                break;
                            }
                        }
                    }
                    if (c == null)
                    {
                        // Digital inputs from either input family get the digital view, and all
                        // others get the plain value view.
                        if (SMPInputDescription.IsDigital(ch.inputType)||SMCInputDescription.IsDigital(ch.inputType))
                        {
                            c = new CtrlChannelDigitalValueView();
                        }
                        else
                        {
                            c = new CtrlChannelValueView();
                        }
                        ((IChannelView)c).channel = ch;
                        flowLayoutPanelValues.Controls.Add(c);
                    }
                    ((IChannelView)c).viewingOptions = m_viewingOptions;
                    ((IChannelView)c).updateView();
                }
            }
        }

        public void updateViewData()
        {
            if (m_channels == null || m_viewingOptions == null)
                return;

            Channel ch = null;
            // Syncing first ensures that added or hidden channels are reflected before any data is
            // drawn.
            updateView();
            foreach (Control c in flowLayoutPanelValues.Controls)
            {
                if (c is IChannelView)
                {
                    ch = ((IChannelView)c).channel;
                    if (m_channels.Contains(ch))
                    {
                        ((IChannelView)c).updateViewData();
                    }
                }
            }
        }

        public List<Channel> channels
        {
            get { return m_channels; }
            set
            {
                m_channels = value;
            }
        }

        public MeasurementViewingOptions viewingOptions
        {
            get { return m_viewingOptions; }
            set
            {
                m_viewingOptions = value;
            }
        }
    }
}
