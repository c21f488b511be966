/*
 * Tracks the single operating mode a device session is in and switches it over the inherited
 * CommandChannel. enterMode sends an entry request for parameter and production modes, waits for
 * the acknowledgement and wraps the channel in a mode object. exitMode sends a leave request for
 * those same modes, then disposes and clears the mode object so that another mode can be entered.
 * getDeviceID queries three identity strings and formats them according to the connection type.
 */
using System;

namespace Seldelio.Comm.intern.ServiceMasterCompact
{
    /// <summary>
    /// manage the devicemodes of the SeldelioDevice s
    /// </summary>
    public class SMCompactDeviceImpl : SeldelioDevice
    {
        #region public methods

        /// <param name="channel">communication channel between controller and SeldelioDevice</param>
        public SMCompactDeviceImpl(CommandChannel channel)
            : base(channel)
        {
        }
        public override IDeviceMode enterMode(DeviceMode mode)
        {
            // Only one mode can be active at a time; once a mode is set, exitMode must run before
            // enterMode can succeed again.
            if (m_deviceMode != null)
            {
                throw new InvalidOperationException();
            }

            switch (mode)
            {
                // Online mode needs no entry exchange, so nothing is sent to the device.
                case DeviceMode.OnlineMode:
                    m_deviceMode = new SMCompactOnlineModeImpl(m_CommandChannel);
                    break;
                case DeviceMode.ParameterMode:
                    m_CommandChannel.writeInt(0x02, 0x00);
                    m_CommandChannel.readAck();
                    m_deviceMode = new SMCompactParameterModeImpl(m_CommandChannel);
                    break;
                case DeviceMode.ProductionMode:
                    m_CommandChannel.writeInt(0x03, 0x00);
                    m_CommandChannel.readAck();
                    m_deviceMode = new SMCompactProductionModeImpl(m_CommandChannel);
                    break;
                default:
                    throw new ArgumentException();
            }
            return m_deviceMode;
        }

        public override void exitMode()
        {
            if (m_deviceMode != null)
            {
                // An exact type check: only the modes that sent an entry request get a leave
                // request. If that exchange throws, m_deviceMode stays set.
                if (m_deviceMode.GetType() != typeof(SMCompactOnlineModeImpl))
                {
                    m_CommandChannel.writeInt(0x05, 0x00);
                    m_CommandChannel.readAck();
                }
                m_deviceMode.Dispose();
                m_deviceMode = null;
            }
        }

        public override DeviceType getDeviceType()
        {
            return DeviceType.SMCOMPACT;
        }

        public override String getDeviceID()
        {
            // Three queries in a fixed order, each answered by one string.
            m_CommandChannel.writeInt(0x16, 0x23);
            String serialnumber = m_CommandChannel.readString();
            m_CommandChannel.writeInt(0x16, 0x01);
            String productnumber = m_CommandChannel.readString();
            m_CommandChannel.writeInt(0x16, 0x11);
            String firmwarenumber = m_CommandChannel.readString();
            // These are exact type comparisons, so subclasses of USBImpl or EthernetImpl take
            // neither branch. Example: a USB link gives "USB:serial:product:firmware".
            if (m_CommandChannel.getCommunicationChannel().GetType() == typeof(USBImpl))
            {
                return "USB:" + serialnumber + ":" + productnumber + ":" + firmwarenumber;
            }
            else if (m_CommandChannel.getCommunicationChannel().GetType() == typeof(EthernetImpl))
            {
                String hostAddress = ((EthernetImpl)(m_CommandChannel.getCommunicationChannel())).getHostAddress();
                return "Ethernet:" + serialnumber + ":" + productnumber + ":" + firmwarenumber + ":" + hostAddress;
            }
            return m_CommandChannel.readString();
        }

        #endregion
    }
}
