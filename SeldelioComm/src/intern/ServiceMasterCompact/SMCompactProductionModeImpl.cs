/*
 * Drives a device's production mode over a CommandChannel by writing a few integers, sometimes
 * with a string, and then reading the reply. Queries write 22 plus a code and return the reply as
 * text or bytes through SMCompactChannelUtils. Settings write 21 plus a code, restart writes 20
 * and test modes write 4, and each of these is followed by readAck. File transfers convert the
 * path for production mode and use the channel helpers, with UTF-8 for XML. After Dispose, every
 * other operation throws InvalidOperationException.
 */
using System;
using System.Text;
using Seldelio.Comm;
using Seldelio.Comm.intern;
using Seldelio.Comm.intern.Http;
using Seldelio.Comm.intern.Http.Element;
using System.Net.Sockets;
using Seldelio.Comm.Exception;
using System.Runtime.CompilerServices;
using System.IO;

namespace Seldelio.Comm.intern.ServiceMasterCompact
{
    public class SMCompactProductionModeImpl : MarshalByRefObject, IProductionMode, IDisposable
    {
        //### FIELDS #####################################

        private CommandChannel m_CommandChannel;
        /// <summary>
        /// Set only by Dispose and never cleared; each public operation checks it first.
        /// </summary>
        bool m_disposed = false;

        //### CONSTRUCTORS ###############################

        public SMCompactProductionModeImpl(CommandChannel channel)
        {
            // The channel is kept, but this class neither opens nor closes it.
            this.m_CommandChannel = channel;

        }

        //### METHODS ####################################

        #region public methods

        public void Dispose()
        {
            // Only sets the flag so later calls fail at once; nothing on the channel is sent or
            // released.
            m_disposed = true;
        }

        public void factoryReset()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // Goes through setDeviceParameter, so it sends 21, 32 and an empty string and then
            // calls readAck.
            setDeviceParameter("factoryReset", "");
        }

        public String getDeviceParameter(String deviceParameter)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // The text before the first slash chooses the query; anything after it is an argument,
            // used only by getDisplayValues. Text without a slash gives one element, and an
            // unmatched name, including an empty string, ends in ParameterUnknownException.
            String[] splittedStrings = deviceParameter.Split('/');

            // For an array from Split, GetLowerBound(0) is 0, so this is the first segment.
            switch (splittedStrings[splittedStrings.GetLowerBound(0)])
            {
                case "getBatteryVoltage":
                    // Each query writes 22 and its code, then reads the reply from the same
                    // channel right away.
                    this.m_CommandChannel.writeInt(22, 3);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);

                case "getSWVersion":
                    this.m_CommandChannel.writeInt(22, 17);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);

                case "getDigitalInput":
                    this.m_CommandChannel.writeInt(22, 4);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);

                case "getDateTime":
                    this.m_CommandChannel.writeInt(22, 6);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);

                case "getDisplayValues":
                    // Needs a second segment naming the channel, as in getDisplayValues/name;
                    // without it the call fails before anything is sent.
                    if (splittedStrings.Length > 1)
                    {
                        String result = "";

                        // The name's index in SMCChannelMap is sent as the third value, and
                        // duplicates resolve to the first match. Array.IndexOf yields -1 for an
                        // unknown name. Example: a name at index 2 sends 22, 7, 2.
                        int position = Array.IndexOf(SMCCommandParameterOptions.SMCChannelMap, splittedStrings[1]);

                        if (position > -1)
                        {
                            this.m_CommandChannel.write2Ints(22, 7, (uint)position);
                        }
                        else
                        {
                            throw new ParameterUnknownException();
                        }

                        try
                        {
                            // A FileNotFoundException while reading the reply is reported as an
                            // unknown parameter.
                            result = SMCompactChannelUtils.readParameter(this.m_CommandChannel);
                        }
                        catch (FileNotFoundException)
                        {
                            throw new ParameterUnknownException();
                        }

                        return result;
                    }
                    else
                    {
                        throw new ParameterUnknownException();
                    }

                case "getInputModulInfo1":
                    this.m_CommandChannel.writeInt(22, 8);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);
                case "getInputModulInfo2":
                    this.m_CommandChannel.writeInt(22, 9);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);


                case "getBatteryState":
                    this.m_CommandChannel.writeInt(22, 16);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);


                case "incrementalmeasurement":
                    this.m_CommandChannel.writeInt(22, 25);
                    return SMCompactChannelUtils.readParameter(this.m_CommandChannel);

                case "getKeys":
                    m_CommandChannel.writeInt(22, 24);
                    return SMCompactChannelUtils.readParameter(m_CommandChannel);

                // Any other name sends nothing and throws.
                default:
                    throw new ParameterUnknownException();

            }
        }


        /// <summary>
        /// Accepts the same names and sends the same codes as getDeviceParameter, but returns the
        /// raw bytes from readParameterAsByteArray instead of text.
        /// </summary>
        public byte[] getDeviceParameterAsByteArray(string deviceParameter)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            String[] splittedStrings = deviceParameter.Split('/');

            switch (splittedStrings[splittedStrings.GetLowerBound(0)])
            {
                case "getBatteryVoltage":
                    this.m_CommandChannel.writeInt(22, 3);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);

                case "getSWVersion":
                    this.m_CommandChannel.writeInt(22, 17);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);

                case "getDigitalInput":
                    this.m_CommandChannel.writeInt(22, 4);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);

                case "getDateTime":
                    this.m_CommandChannel.writeInt(22, 6);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);

                case "getDisplayValues":
                    if (splittedStrings.Length > 1)
                    {
                        byte[] result;

                        // As in getDeviceParameter, an unknown or missing channel name throws
                        // before any write, and a FileNotFoundException while reading becomes
                        // ParameterUnknownException.
                        int position = Array.IndexOf(SMCCommandParameterOptions.SMCChannelMap, splittedStrings[1]);

                        if (position > -1)
                        {
                            this.m_CommandChannel.write2Ints(22, 7, (uint)position);
                        }
                        else
                        {
                            throw new ParameterUnknownException();
                        }

                        try
                        {
                            result = SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);
                        }
                        catch (FileNotFoundException)
                        {
                            throw new ParameterUnknownException();
                        }

                        return result;
                    }
                    else
                    {
                        throw new ParameterUnknownException();
                    }

                case "getInputModulInfo1":
                    this.m_CommandChannel.writeInt(22, 8);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);
                case "getInputModulInfo2":
                    this.m_CommandChannel.writeInt(22, 9);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);


                case "getBatteryState":
                    this.m_CommandChannel.writeInt(22, 16);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);


                case "incrementalmeasurement":
                    this.m_CommandChannel.writeInt(22, 25);
                    return SMCompactChannelUtils.readParameterAsByteArray(this.m_CommandChannel);

                case "getKeys":
                    m_CommandChannel.writeInt(22, 24);
                    return SMCompactChannelUtils.readParameterAsByteArray(m_CommandChannel);

                default:
                    throw new ParameterUnknownException();

            }
        }

        /// <summary>
        /// ParameterType chooses the code written after 21, and most types send Parameter as the
        /// string. readAck runs only when a case matched, since an unknown type throws first.
        /// </summary>
        public void setDeviceParameter(String ParameterType, String Parameter)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            switch (ParameterType)
            {
                case "setDateTime":
                    this.m_CommandChannel.writeIntAndString(21, 6, Parameter);
                    break;
                case "setDigitalOutput":
                    this.m_CommandChannel.writeIntAndString(21, 5, Parameter);
                    break;
                case "setBacklight":
                    this.m_CommandChannel.writeIntAndString(21, 19, Parameter);
                    break;
                case "setDisplayTestPattern":
                    // Only four Parameter strings are accepted, and each becomes a number instead
                    // of being sent as text. For example, 1,0 sends 21, 20, 2 and 2,1 sends 21,
                    // 20, 3.
                    switch (Parameter)
                    {
                        case "1,0":
                            this.m_CommandChannel.write2Ints(21, 20, 2);
                            break;
                        case "1,1":
                            this.m_CommandChannel.write2Ints(21, 20, 1);
                            break;
                        case "2,0":
                            this.m_CommandChannel.write2Ints(21, 20, 4);
                            break;
                        case "2,1":
                            this.m_CommandChannel.write2Ints(21, 20, 3);
                            break;
                        default:
                            throw new ParameterUnknownException();
                    }
                    break;
                case "factoryReset":
                    // Parameter is sent unchanged; factoryReset passes an empty string.
                    m_CommandChannel.writeIntAndString(21, 32, Parameter);
                    break;

                case "enableCerdisp":
                    this.m_CommandChannel.writeIntAndString(21, 33, Parameter);
                    break;
                case "disableCerdisp":
                    this.m_CommandChannel.writeIntAndString(21, 34, Parameter);
                    break;

                default:
                    throw new ParameterUnknownException();
            }

            // Reads the acknowledgement after every accepted write above.
            this.m_CommandChannel.readAck();
        }

        public byte[] readBinaryFile(String Path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // The caller's path is first converted to the production-mode device path; readFile's
            // bytes are returned directly.
            return SMCompactChannelUtils.readFile(this.m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(Path, DeviceMode.ProductionMode));
        }

        public String readXMLFile(String Path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // Same transfer as readBinaryFile, with the bytes decoded as UTF-8 text.
            return new UTF8Encoding().GetString(SMCompactChannelUtils.readFile(this.m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(Path, DeviceMode.ProductionMode)));
        }

        public void restart()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // The request is followed by readAck, the same pattern setDeviceParameter uses.
            this.m_CommandChannel.writeInt(20, 0);
            this.m_CommandChannel.readAck();
        }

        public void setPassword(String password)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // The password goes out as the string after 21 and 18, the same framing
            // setDeviceParameter uses for its string types.
            this.m_CommandChannel.writeIntAndString(21, 18, password);
            this.m_CommandChannel.readAck();
        }

        public void setTestMode(String TestType)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // TestType picks the code written after 4: Disabled 21, Keyboard 22, Display 23. Any
            // other name throws before anything is sent.
            switch (TestType)
            {
                case "Disabled":
                    this.m_CommandChannel.writeInt(4, 21);
                    break;
                case "Display":
                    this.m_CommandChannel.writeInt(4, 23);
                    break;
                case "Keyboard":
                    this.m_CommandChannel.writeInt(4, 22);
                    break;
                default:
                    throw new ParameterUnknownException();
            }

            this.m_CommandChannel.readAck();
        }

        public void writeBinaryFile(String path, byte[] data)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // The data array is handed to writeFile as given, after the path is converted for
            // production mode.
            SMCompactChannelUtils.writeFile(this.m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ProductionMode), data);
        }

        public void writeXMLFile(String path, String XMLFile)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }

            // GetBytes adds no byte-order mark; the bytes are then written the same way as in
            // writeBinaryFile.
            byte[] data = new UTF8Encoding().GetBytes(XMLFile);

            SMCompactChannelUtils.writeFile(this.m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ProductionMode), data);
        }

        #endregion
    }
}
