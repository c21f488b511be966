/*
 * Handles mode switching and identification for a device over one command channel. enterMode
 * allows one active mode at a time; online mode is built without a request, while parameter and
 * production modes send a switch command and read an acknowledge first. exitMode sends a leave
 * command for non-online modes, disposes the mode and clears it so a new mode can be entered.
 * getDeviceID asks for three values in turn and formats them by channel type.
 */
using System;

namespace Seldelio.Comm.intern.ServiceMasterConnect
{

	/// <summary>
	/// Implementation of the SeldelioDevice interface for a ServiceMaster Connect device.
	/// </summary>
	public class SMCDeviceImpl : SeldelioDevice
	{
		public SMCDeviceImpl(CommandChannel channel):base(channel) {}

        public override IDeviceMode enterMode(DeviceMode mode)
        {
            // A second enterMode without exitMode in between throws, so callers must pair the two
            // calls.
            if (m_deviceMode != null)
            {
                throw new InvalidOperationException();
            }
            switch (mode) {
                case DeviceMode.OnlineMode:
                    m_deviceMode = new SMCOnlineModeImpl(m_CommandChannel);                    
                    break;
                case DeviceMode.ParameterMode:
                    // The mode object is created only after readAck returns, so m_deviceMode stays
                    // null if the acknowledge read throws.
                    m_CommandChannel.writeInt(2, 0);
                    m_CommandChannel.readAck();
                    m_deviceMode = new SMCParameterModeImpl(m_CommandChannel);
                    break;
                case DeviceMode.ProductionMode:
                    m_CommandChannel.writeInt(3, 0);
                    m_CommandChannel.readAck();
                    m_deviceMode = new SMCProductionModeImpl(m_CommandChannel);
                    break;
                default:
                    throw new ArgumentException();
            }
            return m_deviceMode;
        }


        /// <summary>
        /// Exits from the selected communication mode.
        /// </summary>
        public override void exitMode()
        {
            if (m_deviceMode != null)
            {
                // Online mode was entered without a request, so no leave command is sent for it;
                // the exact type comparison means a subclass would still get the command.
                if(m_deviceMode.GetType() != typeof(SMCOnlineModeImpl )) {
                    m_CommandChannel.writeInt(5,0);
                    m_CommandChannel.readAck();
                }                    
                m_deviceMode.Dispose();                
                // Resetting to null is what lets enterMode succeed again.
                m_deviceMode = null;
            }
        }

        /// <summary>
        /// Returns the devicetype (e.g. SMC, SMP ...)
        /// </summary>
        /// <returns></returns>
        public override DeviceType getDeviceType()
        {
            return DeviceType.SMC;
        }

        /// <summary>
        /// Returns identifying device string of a tank device
        /// </summary>
        /// <returns>device ID</returns>
        public override string getDeviceID()
        {
            // Each request is followed by its readString before the next one, so replies are
            // matched to queries by order alone.
            m_CommandChannel.writeInt(22, 35);
            string devicetype = m_CommandChannel.readString();
            m_CommandChannel.writeInt(22, 1);
            string serial = m_CommandChannel.readString();
            m_CommandChannel.writeInt(22, 17);
            string firmware = m_CommandChannel.readString();
            if (m_CommandChannel.getCommunicationChannel().GetType() == typeof(USBImpl))
            {
                return ("USB:" + devicetype + ":" + serial + ":" + firmware);
            }
            else
            {
                if (m_CommandChannel.getCommunicationChannel().GetType() == typeof(EthernetImpl))
                {
                    string HostAddress = ((EthernetImpl)m_CommandChannel.getCommunicationChannel()).getHostAddress();
                    return ("Ethernet:" + devicetype + ":" + serial + ":" + firmware + ":" + HostAddress);
                }
                else
                {
                    // For any other channel type, the three values just read are dropped and one
                    // more string read from the channel is returned.
                    return m_CommandChannel.readString();
                }
            }
        }	
	}
}
