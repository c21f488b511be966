using System;
using SensoWin.Utilities;

namespace Tests.App
{
    /// <summary>
    /// Points the device search at 127.0.0.1 only (no USB, no address question) while it lives,
    /// and gives the communication settings and the port back afterwards.
    /// </summary>
    internal sealed class LocalSearchSettings : IDisposable
    {
        private readonly BasicSettings m_settings = BasicSettings.getInstance();
        private readonly bool m_usb, m_ethernet, m_askAdr;
        private readonly string m_ipAdr;
        private readonly ushort m_port;

        public LocalSearchSettings()
        {
            m_usb = m_settings.USBActive;
            m_ethernet = m_settings.EthernetActive;
            m_askAdr = m_settings.EthernetAskAdr;
            m_ipAdr = m_settings.EthernetIPAdr;
            m_port = m_settings.EthernetPort1;
            m_settings.USBActive = false;
            m_settings.EthernetActive = true;
            m_settings.EthernetAskAdr = false;
            m_settings.EthernetIPAdr = "127.0.0.1";
        }

        public void Dispose()
        {
            m_settings.USBActive = m_usb;
            m_settings.EthernetActive = m_ethernet;
            m_settings.EthernetAskAdr = m_askAdr;
            m_settings.EthernetIPAdr = m_ipAdr;
            m_settings.EthernetPort1 = m_port;
        }
    }
}
