// Stand-in for the SM3 device library's parameter mode (seldelio.sm3.parametermode), used by SensoWin's
// SMConnection: reads and writes the simulated device's user settings, stored measurements and custom
// language (see SM3Device.cs).
using System;
using System.Collections.Generic;

namespace seldelio.sm3.parametermode
{
    /// <summary>
    /// Access to the device's stored data; valid until the device leaves parameter mode.
    /// </summary>
    public class ParameterMode
    {
        private readonly SimulatedSM3Device m_device;

        internal ParameterMode(SimulatedSM3Device device)
        {
            m_device = device;
        }

        public string readUserSettings()
        {
            return m_device.readUserSettings(this);
        }

        /// <summary>
        /// Stores the settings XML; settings for another device version throw WrongDeviceException.
        /// </summary>
        public void writeUserSettings(string data)
        {
            m_device.writeUserSettings(this, data);
        }

        /// <summary>
        /// Names of the stored measurements with their start times.
        /// </summary>
        public IDictionary<string, DateTime> readMeasurementsAsDictionary()
        {
            return m_device.readMeasurements(this);
        }

        public string readMeasurementDetail(string name)
        {
            return m_device.readMeasurementDetail(this, name);
        }

        /// <summary>
        /// Stores a language file; the device takes it up at its next reset.
        /// </summary>
        public void writeCustomLanguage(string data)
        {
            m_device.writeCustomLanguage(this, data);
        }
    }
}
