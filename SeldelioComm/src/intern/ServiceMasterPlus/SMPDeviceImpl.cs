/*
 * Switches the device between online, parameter and production modes over the command channel and
 * queries its type and ID. At most one mode object exists at a time, because enterMode refuses
 * while one is set and exitMode clears it. Parameter and production modes are entered and left
 * with acknowledged commands, while online mode uses no command on either side.
 */
using System;
using Seldelio.Comm.Exception;
using Seldelio.Comm.intern.ServiceMasterPlus;
using Seldelio.Comm.intern.Http.Element;
using Seldelio.Comm.intern.Http;
using System.Net.Sockets;

namespace Seldelio.Comm.intern.ServiceMasterPlus
{
    public class SMPDeviceImpl : SeldelioDevice
    {
        public SMPDeviceImpl(CommandChannel channel) : base(channel) { }

        /// <summary>
        /// The mode is assigned only after a positive acknowledgement. If readAck throws,
        /// m_deviceMode stays null and the entry can be retried.
        /// </summary>
        override public IDeviceMode enterMode(DeviceMode mode)
        {
            if (m_deviceMode != null)
            {
                throw new System.InvalidOperationException();
            }

            switch (mode)
            {
                case DeviceMode.OnlineMode:
                    {
                        m_deviceMode = new SMPOnlineModeImpl(m_CommandChannel);
                        break;
                    }
                case DeviceMode.ParameterMode:
                    {
                        m_CommandChannel.writeInt(2, (uint)0x00);

                        //throw exception in case negative acknowlegement
                        m_CommandChannel.readAck();

                        m_deviceMode = new SMPParameterModeImpl(m_CommandChannel);
                        break;
                    }
                case DeviceMode.ProductionMode:
                    {
                        m_CommandChannel.writeInt(3, (uint)0x00);

                        //throw exception in case negative acknowlegement
                        m_CommandChannel.readAck();

                        m_deviceMode = new SMPProductionModeImpl(m_CommandChannel);
                        break;
                    }
                default:
                    {
                        throw new System.ArgumentException();
                    }
            }

            return m_deviceMode;
        }

        override public void exitMode()
        {
            if (m_deviceMode != null)
            {
                // Online mode was entered without a command, so only the other modes send leave
                // command 5.
                if (m_deviceMode.GetType() != typeof(SMPOnlineModeImpl))
                {
                    m_CommandChannel.writeInt(5, (uint)0x00);

                    //throw exception in case negative acknowlegement
                    m_CommandChannel.readAck();
                }

                // For non-online modes this is reached only after a positive acknowledgement. If
                // readAck throws, the mode stays set and undisposed, and enterMode keeps refusing
                // until exitMode succeeds.
                m_deviceMode.Dispose();
                m_deviceMode = null;
            }
        }

        override public DeviceType getDeviceType()
        {
            // Holding the channel lock stops another thread's command from getting between request
            // 22 and the integer reply.
            lock (m_CommandChannel)
            {
                m_CommandChannel.writeInt(22, (uint)2);
                return (DeviceType)m_CommandChannel.readInt();
            }
        }

        /// <summary>
        /// Sends request 22 with argument 1 and reads the reply as a string. It is prefixed with
        /// "USB;" or "Ethernet;" when the underlying channel is USBImpl or EthernetImpl, and left
        /// unprefixed otherwise.
        /// </summary>
        override public string getDeviceID()
        {
            m_CommandChannel.writeInt(22, (uint)1);
            System.Console.WriteLine(m_CommandChannel.getCommunicationChannel());
            if (m_CommandChannel.getCommunicationChannel().GetType() == typeof(USBImpl))
            {
                return "USB;" + m_CommandChannel.readString();
            }
            else if (m_CommandChannel.getCommunicationChannel().GetType() == typeof(EthernetImpl))
            {
                
                return "Ethernet;" + m_CommandChannel.readString();
            }
            else return m_CommandChannel.readString();
        }
    }
}
