/*
 * Keeps one child bar-graph control per visible channel in a single-column table panel, in step
 * with the channel list and viewing options set through the two properties. updateView first
 * removes and disposes child views whose channel has left the list or is hidden. It then reuses or
 * creates a view for each visible channel, choosing the digital variant when either input
 * description reports a digital input type. Finally it shows the header only on the first analog
 * bar graph. updateViewData runs that sync and then pushes fresh data into each child, and both
 * methods do nothing until both properties are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SensoWin.ViewClasses
{
    public partial class CtrlBarGraphView : UserControl, IChannelListView
    {
        /// <summary>
        /// list of channels
        /// </summary>
        List<DataClasses.Channel> m_channels;

        /// <summary>
        /// measurement viewing options
        /// </summary>
        DataClasses.MeasurementViewingOptions m_viewingOptions;

        public CtrlBarGraphView()
        {
            InitializeComponent();
        }

        public void updateView()
        {
            // Both the channel list and the viewing options must be assigned first; until then the
            // panel's children are left untouched.
            if (m_channels == null || m_viewingOptions == null) return;

            // remove channels who are not present in m_channels and whose viewing options are invisible
            // (on a copy of the list, as removing shifts the controls after it)
            foreach (Control c in tableLayoutPanelBarGraph.Controls.Cast<Control>().ToList())
            {
                if (c is IChannelView)
                {
                    // A view is dropped both when its channel left the list and when the channel
                    // is now hidden; disposing it releases the control, and the loop below builds
                    // a new one if the channel becomes visible again.
                    if (!m_channels.Contains(((IChannelView)c).channel) || ((IChannelView)c).channel.viewingOptions.visible == false)
                    {
                        tableLayoutPanelBarGraph.Controls.Remove(c);
                        c.Dispose();
                    }
                }
            }

            // determine active channels
            foreach (DataClasses.Channel newchannel in m_channels)
            {
                if (!newchannel.viewingOptions.visible) continue;
                Control existingcontrol = null;

                // Looks for a child already bound to this channel so that it is reused, keeping
                // its state, instead of being recreated on every update.
                foreach (Control c in tableLayoutPanelBarGraph.Controls)
                {
                    if (c is IChannelView && newchannel == ((IChannelView)c).channel)
                    {
                        existingcontrol = c;
                        break;
                    }
                }
                if (existingcontrol == null)
                {
                    // A digital input type of either device family gets the digital bar-graph
                    // view; every other input type gets the analog one.
                    if (DataClasses.SMPInputDescription.IsDigital(newchannel.inputType))
                    {
                        existingcontrol = new CtrlChannelDigitalBarGraphView();
                    }
                    else if (DataClasses.SMCInputDescription.IsDigital(newchannel.inputType))
                    {
                        existingcontrol = new CtrlChannelDigitalBarGraphView();
                    }
                    else
                    {
                        existingcontrol = new CtrlChannelBarGraphView();
                    }
                    // Setting Parent appends the control to the panel's Controls, so new views
                    // land after the retained ones.
                    existingcontrol.Parent = tableLayoutPanelBarGraph;
                    existingcontrol.Dock = DockStyle.Fill;
                    ((IChannelView)existingcontrol).channel = newchannel;
                }
                ((IChannelView)existingcontrol).viewingOptions = m_viewingOptions;
                ((IChannelView)existingcontrol).updateView();
            }

            // set HeaderVisible false for all but the first CtrlChannelBarGraphView
            bool already_had_one = false;
            // Panel order decides the header: with children [digital, analog A, analog B] only A
            // shows its header, and digital views are not touched.
            foreach (Control c in tableLayoutPanelBarGraph.Controls)
            {
                if (c is CtrlChannelBarGraphView)
                {
                    ((CtrlChannelBarGraphView)c).HeaderVisible = !already_had_one;
                    already_had_one = true;
                }
            }
        }

        public void updateViewData()
        {
            if (m_channels == null || m_viewingOptions == null) return;
            // The sync runs first so the set of child views matches the list before any data is
            // pushed into them.
            updateView();
            DataClasses.Channel channel;
            foreach (Control c in tableLayoutPanelBarGraph.Controls)
            {
                if (c is IChannelView)
                {
                    channel = ((IChannelView)c).channel;
                    if (m_channels.Contains(channel)) ((IChannelView)c).updateViewData();
                }
            }
        }

        public List<DataClasses.Channel> channels
        {
            get
            {
                return m_channels;
            }
            set
            {
                m_channels = value;
            }
        }

        public DataClasses.MeasurementViewingOptions viewingOptions
        {
            get
            {
                return m_viewingOptions;
            }
            set
            {
                m_viewingOptions = value;
            }
        }
    }
}
