// Stand-in for the SM3 device driver library (namespace seldelio.sm3) used by SensoWin's SMConnection.
// The instrument is not at hand, so SM3DeviceManager lists one simulated device. Its parameter mode
// keeps user settings, stored measurements and a custom language in the device's own state; its online
// mode sends values computed from the time since the start at the requested interval.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using seldelio.sm3.onlinemode;
using seldelio.sm3.parametermode;

namespace seldelio.sm3
{
    public interface ISM3Device
    {
        string getSerialNumber();
        void open();
        void close();
        void reset();
        ParameterMode enterParameterMode();
        void exitParameterMode();
        OnlineMode enterOnlineMode(TimeSpan interval, OnlineModeCallback callback);
        void exitOnlineMode();
    }

    /// <summary>
    /// Thrown when user settings made for another device version are written.
    /// </summary>
    public class WrongDeviceException : Exception
    {
        public WrongDeviceException(string message) : base(message)
        {
        }
    }

    public static class SM3DeviceManager
    {
        private static readonly ISM3Device[] m_devices = { new SimulatedSM3Device("SM3-000001") };

        /// <summary>
        /// The devices connected to this computer: here the one simulated device, the same object
        /// on every call so that its state lasts.
        /// </summary>
        public static ISM3Device[] getConnectedDevices()
        {
            return (ISM3Device[])m_devices.Clone();
        }
    }

    internal sealed class SimulatedSM3Device : ISM3Device
    {
        // Device version as in the settings' <deviceVersion> (1 = CAN), and its sensor inputs.
        private const int DeviceVersion = 1;
        private static readonly string[] Inputs = { "IN1", "IN2" };

        private readonly string m_serialNumber;
        private bool m_isOpen;
        private ParameterMode m_parameterMode;
        private OnlineMode m_onlineMode;
        private string m_userSettings;
        private string m_customLanguage;
        private string m_activeLanguage;
        private readonly Dictionary<string, DateTime> m_measurementDates = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, string> m_measurementDetails = new Dictionary<string, string>();

        internal SimulatedSM3Device(string serialNumber)
        {
            m_serialNumber = serialNumber;
        }

        public string getSerialNumber()
        {
            return m_serialNumber;
        }

        public void open()
        {
            lock (this)
            {
                m_isOpen = true;
            }
        }

        public void close()
        {
            exitOnlineMode();
            lock (this)
            {
                m_parameterMode = null;
                m_isOpen = false;
            }
        }

        /// <summary>
        /// Restarts the device: open modes end and a written custom language takes effect.
        /// </summary>
        public void reset()
        {
            exitOnlineMode();
            lock (this)
            {
                checkOpen();
                m_parameterMode = null;
                m_activeLanguage = m_customLanguage;
            }
        }

        public ParameterMode enterParameterMode()
        {
            lock (this)
            {
                checkOpen();
                if (m_onlineMode != null)
                {
                    throw new InvalidOperationException("SM3 device " + m_serialNumber + " is in online mode.");
                }
                m_parameterMode = new ParameterMode(this);
                return m_parameterMode;
            }
        }

        public void exitParameterMode()
        {
            lock (this)
            {
                m_parameterMode = null;
            }
        }

        public OnlineMode enterOnlineMode(TimeSpan interval, OnlineModeCallback callback)
        {
            lock (this)
            {
                checkOpen();
                if (m_onlineMode != null || m_parameterMode != null)
                {
                    throw new InvalidOperationException("SM3 device " + m_serialNumber + " is busy.");
                }
                m_onlineMode = new OnlineMode(interval, callback, getInputs());
                return m_onlineMode;
            }
        }

        /// <summary>
        /// Stops online mode; what it sent is kept as a stored measurement.
        /// </summary>
        public void exitOnlineMode()
        {
            OnlineMode onlineMode;
            lock (this)
            {
                onlineMode = m_onlineMode;
                m_onlineMode = null;
            }
            if (onlineMode != null)
            {
                onlineMode.stop();
                lock (this)
                {
                    string name = "M" + (m_measurementDates.Count + 1).ToString("000");
                    m_measurementDates[name] = onlineMode.Start;
                    m_measurementDetails[name] = onlineMode.recordedData();
                }
            }
        }

        internal string readUserSettings(ParameterMode mode)
        {
            lock (this)
            {
                checkParameterMode(mode);
                return userSettings();
            }
        }

        internal void writeUserSettings(ParameterMode mode, string data)
        {
            lock (this)
            {
                checkParameterMode(mode);
                XmlDocument document = new XmlDocument();
                document.LoadXml(data);
                XmlNode version = document.SelectSingleNode("/*/deviceVersion");
                if (version != null && int.Parse(version.InnerText, CultureInfo.InvariantCulture) != DeviceVersion)
                {
                    throw new WrongDeviceException("The settings are for device version " + version.InnerText.Trim() + ", this device has version " + DeviceVersion + ".");
                }
                m_userSettings = data;
            }
        }

        internal Dictionary<string, DateTime> readMeasurements(ParameterMode mode)
        {
            lock (this)
            {
                checkParameterMode(mode);
                return new Dictionary<string, DateTime>(m_measurementDates);
            }
        }

        internal string readMeasurementDetail(ParameterMode mode, string name)
        {
            lock (this)
            {
                checkParameterMode(mode);
                string detail;
                if (!m_measurementDetails.TryGetValue(name, out detail))
                {
                    throw new KeyNotFoundException("No measurement " + name + " on SM3 device " + m_serialNumber + ".");
                }
                return detail;
            }
        }

        internal void writeCustomLanguage(ParameterMode mode, string data)
        {
            lock (this)
            {
                checkParameterMode(mode);
                m_customLanguage = data;
            }
        }

        /// <summary>
        /// The written user settings; until settings are written, the factory settings, which name
        /// the device version and its inputs.
        /// </summary>
        private string userSettings()
        {
            if (m_userSettings != null)
            {
                return m_userSettings;
            }
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?>\r\n<SMProjectProperties>\r\n");
            xml.Append("  <deviceVersion>" + DeviceVersion + "</deviceVersion>\r\n  <SMInputDescriptions>\r\n");
            foreach (string input in Inputs)
            {
                xml.Append("    <SMInputDescription>\r\n      <inputType>" + input + "</inputType>\r\n    </SMInputDescription>\r\n");
            }
            return xml.Append("  </SMInputDescriptions>\r\n</SMProjectProperties>").ToString();
        }

        /// <summary>
        /// The input types named in the current user settings.
        /// </summary>
        private List<string> getInputs()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(userSettings());
            List<string> inputs = new List<string>();
            foreach (XmlNode node in document.SelectNodes("/*/SMInputDescriptions/SMInputDescription/inputType"))
            {
                inputs.Add(node.InnerText);
            }
            return inputs;
        }

        private void checkOpen()
        {
            if (!m_isOpen)
            {
                throw new InvalidOperationException("SM3 device " + m_serialNumber + " is not open.");
            }
        }

        private void checkParameterMode(ParameterMode mode)
        {
            checkOpen();
            if (mode != m_parameterMode)
            {
                throw new InvalidOperationException("SM3 device " + m_serialNumber + " is not in this parameter mode.");
            }
        }
    }
}
