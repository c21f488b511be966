/*
 * Base class for device implementations. It holds the command channel given at construction and
 * the currently entered mode, which open and close reset to null. Entering and leaving modes and
 * querying the device are left to subclasses. Deriving from MarshalByRefObject lets remoting
 * callers reach an instance by reference.
 */
using System;
using Seldelio.Comm.intern.Http.Element;
using Seldelio.Comm.intern.Http;
using System.Net.Sockets;

namespace Seldelio.Comm.intern
{
    abstract public class SeldelioDevice : MarshalByRefObject, Seldelio.Comm.ISeldelioDevice
    {       
        protected CommandChannel m_CommandChannel;
        protected IDeviceMode m_deviceMode;

        public SeldelioDevice(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }

        /// <summary>
        /// Only drops the mode reference. The exit command and the Dispose of the mode happen in
        /// the subclass's exitMode, so that must run first if the device has to leave its mode.
        /// </summary>
        virtual public void close()
        {
            m_CommandChannel.close();
            m_deviceMode = null;
        }

        virtual public void open()
        {
            m_CommandChannel.open();
            m_deviceMode = null;
        }

        abstract public IDeviceMode enterMode(DeviceMode mode);

        abstract public void exitMode();

        abstract public DeviceType getDeviceType();

        abstract public string getDeviceID();
    }
}
