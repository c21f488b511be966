/*
 * Runs production-mode operations on a device by turning named requests into numeric requests on a
 * CommandChannel and reading the replies through SMCCmdChannelUtils. Queries send a request and
 * read the reply; settings, restart, password and test-mode changes send one request and then wait
 * for an acknowledgement. File reads and writes translate the path and hand the transfer to the
 * shared helpers. Dispose only sets a flag, and every public method except the constructor and
 * Dispose checks that flag first and afterwards throws InvalidOperationException. Deriving from
 * MarshalByRefObject lets the object be used through a proxy across application domains.
 */
using System;
using System.Text;
using System.IO;
using Seldelio.Comm.Exception;


namespace Seldelio.Comm.intern.ServiceMasterConnect
{
    
    /// <summary>
    /// production mode implementation for the SMC
    /// </summary>
    public class SMCProductionModeImpl : MarshalByRefObject, IProductionMode, IDisposable
    {
        /// <summary>
        /// Channel passed in by the constructor; every request and reply of this class goes through
        /// it.
        /// </summary>
        private CommandChannel m_CommandChannel;
        /// <summary>
        /// Set by Dispose and never cleared, so a disposed instance rejects all later calls.
        /// </summary>
        private bool m_disposed = false;

        #region constructor
        public SMCProductionModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }
        #endregion
        public void Dispose()
        {
            // Sends nothing to the device and does not close the channel.
            m_disposed = true;
        }

        #region IProductionMode Members
        
        public void factoryReset()
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Runs as a setDeviceParameter request with an empty string, so it waits for the
            // acknowledgement like the other settings.
            setDeviceParameter("factoryReset", "");
        }

        public string getDeviceParameter(string deviceParameter)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Only the first '/'-separated segment selects the query, matched case-sensitively.
            // Later segments are ignored except by getDisplayValues. GetLowerBound(0) is 0 for the
            // array Split returns, so the switch uses tmp[0]. A null name throws
            // NullReferenceException here.
            string[] tmp = deviceParameter.Split(new char[] { '/' });
            switch (tmp[tmp.GetLowerBound(0)])
            {
                case "getBatteryVoltage":
                    // Each simple query sends its value with writeInt and reads the reply as a
                    // UTF-8 string.
                    m_CommandChannel.writeInt(0x16, 0x03);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);

                case "getSWVersion":
                    m_CommandChannel.writeInt(0x16, 0x11);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel); ;

                case "getDigitalInput":
                    m_CommandChannel.writeInt(0x16, 0x04);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);

                case "getDateTime":
                    m_CommandChannel.writeInt(0x16, 0x06);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);

                case "getDisplayValues":
                    // Needs a second segment naming a channel; its position in SMCChannelMap is
                    // sent as the third value, so the third entry of the map sends 2. An unknown
                    // name throws ParameterUnknownException before anything is written.
                    if (tmp.Length > 1)
                    {
                        string tempContent = "";
                        int chIndex = Array.IndexOf(SMCCommandParameterOptions.SMCChannelMap, tmp[1]);

                        if (chIndex > -1)
                        {
                            m_CommandChannel.write2Ints(0x16, 0x07, (uint)chIndex);
                        }
                        else
                        {
                            throw new Seldelio.Comm.Exception.ParameterUnknownException();
                        }

                        try
                        {
                            // A FileNotFoundException raised while reading the reply is reported
                            // as ParameterUnknownException, the same as an unknown name.
                            tempContent = SMCCmdChannelUtils.readParameter(m_CommandChannel);
                        }
                        catch (FileNotFoundException)
                        {
                            throw new Seldelio.Comm.Exception.ParameterUnknownException();
                        }

                        return tempContent;
                    }
                    // Reached when getDisplayValues comes without a channel segment.
                    throw new Seldelio.Comm.Exception.ParameterUnknownException();

                case "getInputModulInfo1":
                    m_CommandChannel.writeInt(0x16, 0x08);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel); ;

                case "getInputModulInfo2":
                    m_CommandChannel.writeInt(0x16, 0x09);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);
                case "getBatteryState":
                    m_CommandChannel.writeInt(0x16, 0x10);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);
                case "incrementalmeasurement":
                    m_CommandChannel.writeInt(0x16, 0x19);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);
                case "getKeys":
                    m_CommandChannel.writeInt(0x16, 0x18);
                    return SMCCmdChannelUtils.readParameter(m_CommandChannel);

                default:
                    throw new Seldelio.Comm.Exception.ParameterUnknownException();
            }
        }

        public byte[] getDeviceParameterAsByteArray(string deviceParameter)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Same name table and rules as getDeviceParameter, but the reply is returned as raw
            // bytes without decoding.
            string[] tmp = deviceParameter.Split(new char[] { '/' });
            switch (tmp[tmp.GetLowerBound(0)])
            {
                case "getBatteryVoltage":
                    m_CommandChannel.writeInt(0x16, 0x03);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
                case "getSWVersion":
                    m_CommandChannel.writeInt(0x16, 0x11);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel); ;

                case "getDigitalInput":
                    m_CommandChannel.writeInt(0x16, 0x04);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);

                case "getDateTime":
                    m_CommandChannel.writeInt(0x16, 0x06);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);

                case "getDisplayValues":
                    if (tmp.Length > 1)
                    {
                        byte[] tempContent;
                        int chIndex = Array.IndexOf(SMCCommandParameterOptions.SMCChannelMap, tmp[1]);

                        if (chIndex > -1)
                        {
                            m_CommandChannel.write2Ints(0x16, 0x07, (uint)chIndex);
                        }
                        else
                        {
                            throw new Seldelio.Comm.Exception.ParameterUnknownException();
                        }

                        try
                        {
                            tempContent = SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
                        }
                        catch (FileNotFoundException)
                        {
                            throw new Seldelio.Comm.Exception.ParameterUnknownException();
                        }

                        return tempContent;
                    }
                    throw new Seldelio.Comm.Exception.ParameterUnknownException();

                case "getInputModulInfo1":
                    m_CommandChannel.writeInt(0x16, 0x08);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel); ;

                case "getInputModulInfo2":
                    m_CommandChannel.writeInt(0x16, 0x09);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
                case "getBatteryState":
                    m_CommandChannel.writeInt(0x16, 0x10);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
                case "incrementalmeasurement":
                    m_CommandChannel.writeInt(0x16, 0x19);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
                case "getKeys":
                    m_CommandChannel.writeInt(0x16, 0x18);
                    return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
                default:
                    throw new Seldelio.Comm.Exception.ParameterUnknownException();
            }
        }

        public void setDeviceParameter(String ParameterType, String Parameter)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Each known type sends one request carrying Parameter. An unknown type throws before
            // anything is sent, so no acknowledgement is read.
            switch (ParameterType)
            {
                case "setDateTime":
                    m_CommandChannel.writeIntAndString(0x15, 0x06, Parameter);
                    break;
                case "setDigitalOutput":
                    m_CommandChannel.writeIntAndString(0x15, 0x05, Parameter);
                    break;
                case "setBacklight":
                    m_CommandChannel.writeIntAndString(0x15, 0x13, Parameter);
                    break;
                case "setDisplayTestPattern":
                    // Only these four exact strings are accepted, so "1, 0" with a space throws.
                    // The values sent do not follow the string order: "1,0" sends 2 and "1,1"
                    // sends 1.
                    switch (Parameter)
                    {
                        case "1,0":
                            m_CommandChannel.write2Ints(0x15, 0x14, 0x02);
                            break;
                        case "1,1":
                            m_CommandChannel.write2Ints(0x15, 0x14, 0x01);
                            break;
                        case "2,0":
                            m_CommandChannel.write2Ints(0x15, 0x14, 0x04);
                            break;
                        case "2,1":
                            m_CommandChannel.write2Ints(0x15, 0x14, 0x03);
                            break;
                        default:
                            throw new Seldelio.Comm.Exception.ParameterUnknownException();
                    }
                    break;

                case "factoryReset":
                    m_CommandChannel.writeIntAndString(0x15, 0x20, Parameter);
                    break;

                case "enableCerdisp":
                    m_CommandChannel.writeIntAndString(0x15, 0x21, Parameter);
                    break;

                case "disableCerdisp":
                    m_CommandChannel.writeIntAndString(0x15, 0x22, Parameter);
                    break;

                default:
                    throw new Seldelio.Comm.Exception.ParameterUnknownException();
            }
            // One acknowledgement closes each successful setting request.
            m_CommandChannel.readAck();
        }


        public byte[] readBinaryFile(String Path)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // The path goes through seldelioCommToSMCPath for production mode before the file is
            // read.
            return SMCCmdChannelUtils.readFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(Path, DeviceMode.ProductionMode));
        }

        public String readXMLFile(String Path)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // A UTF8Encoding built this way replaces invalid byte sequences instead of throwing,
            // so a file that is not valid UTF-8 still yields a string.
            return (new UTF8Encoding()).GetString(SMCCmdChannelUtils.readFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(Path, DeviceMode.ProductionMode)));
        }

        public void restart()
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Waits for the acknowledgement before returning.
            m_CommandChannel.writeInt(0x14, 0x00);
            m_CommandChannel.readAck();
        }

        public void setPassword(String password)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // The password travels as the string argument of a setting request and is acknowledged
            // like the other settings.
            m_CommandChannel.writeIntAndString(0x15, 0x12, password);
            m_CommandChannel.readAck();
        }

        public void setTestMode(String TestType)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Three exact names map to request values; any other name throws before anything is
            // sent.
            switch (TestType)
            {
                case "Disabled":
                    m_CommandChannel.writeInt(0x04, 0x15);
                    break;
                case "Display":
                    m_CommandChannel.writeInt(0x04, 0x17);
                    break;
                case "Keyboard":
                    m_CommandChannel.writeInt(0x04, 0x16);
                    break;
                default:
                    throw new Seldelio.Comm.Exception.ParameterUnknownException();
            }
            m_CommandChannel.readAck();
        }


        public void writeBinaryFile(String path, Byte[] data)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Translates the path for production mode, then hands the whole transfer to
            // SMCCmdChannelUtils.writeFile.
            SMCCmdChannelUtils.writeFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ProductionMode), data);
        }

        public void writeXMLFile(String path, String XMLFile)
        {
            if (m_disposed == true)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // GetBytes on UTF8Encoding emits no byte order mark, so the sent content starts with
            // the first character of XMLFile.
            Byte[] transmitData = (new UTF8Encoding()).GetBytes(XMLFile);
            SMCCmdChannelUtils.writeFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ProductionMode), transmitData);
        }



        #endregion

    }
}
