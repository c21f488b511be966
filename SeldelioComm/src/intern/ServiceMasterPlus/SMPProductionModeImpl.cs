using Seldelio.Comm.Exception;
using System;
using System.IO;
using System.Text;

namespace Seldelio.Comm.intern.ServiceMasterPlus
{
    /// <summary>
    /// The <code>Production Mode</code> is used in the production process to configure the device for use in certain plants.
    /// This may involve, for example, loading a default configuration or setting an administrator password.
    /// Switching on the device production mode can also be used to connect the communication payload (PC, Laptop etc).
    /// This mode differs from other modes in that the user has root permissions and can e.g. Manually modify system files or run scripts.
    /// </summary>
    public class SMPProductionModeImpl : MarshalByRefObject, IProductionMode
    {
        /// <summary>
        /// Shared with the owning device object; this class never closes or disposes the channel.
        /// </summary>
        private CommandChannel m_CommandChannel;
        /// <summary>
        /// Set once by Dispose and never cleared; every public operation except
        /// getDeviceParameterAsByteArray checks it first.
        /// </summary>
        private bool m_disposed = false;

        public SMPProductionModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }

        /// <summary>
        /// Only marks this mode object unusable; it sends nothing to the device, so leaving the
        /// mode on the device is the owner's job.
        /// </summary>
        public void Dispose()
        {
            m_disposed = true;
        }

        /// <summary>
        /// Sets the device to the factory state with the default settings.
        /// The device will restart upon completion of the reset, the connection will terminate.
        /// </summary>
        public void factoryReset()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }            
            // Goes through the general setter, so the reset uses the same switch and acknowledge
            // path.
            setDeviceParameter("factoryReset", "");
        }

        /// <summary>
        /// Gets the selected device parameter as string.
        /// For ByteArray-Parameters use getDeviceParameterAsByteArray.
        /// Possible values:
        /// Digital input: getDigitalInput
        /// Input-Modul 1: getInputModulInfo1
        /// Input-Module 2: getInputModulInfo2
        /// SW_Version: getSWVersion
        /// DateTime: getDateTime
        /// Battery voltage: getBatteryVoltage
        /// Battery state: getBatteryState
        /// Displayvalues: getDisplayValues/Channel1 or getDisplayValues/Channel2
        /// Incremental measurement: incrementalmeasurement (see usage example in Command Set documentation)
        /// Keys: getKeys
        /// </summary>
        /// <param name="deviceParameter">selected device parameter</param>
        /// <returns>selected device parameter from device</returns>
        public string getDeviceParameter(string deviceParameter)
        {
            if( m_disposed )
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Only the part before the first '/' picks the command; later parts are read only by
            // getDisplayValues, and extra parts are ignored elsewhere. A string with no '/' gives
            // a one-element array.
            string[] parameters = deviceParameter.Split('/');
            // Split never returns an empty array, so the lower bound is always 0 and this is the
            // first element.
            switch (parameters[parameters.GetLowerBound(0)])
            {
                case "getBatteryVoltage":
                    // Request 22 with a sub-code asks for a value; the reply is length-prefixed
                    // and readParameter collects all its chunks.
                    m_CommandChannel.writeInt(22, 3);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getSWVersion":
                    m_CommandChannel.writeInt(22, 17);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getDateTime":
                    m_CommandChannel.writeInt(22, 6);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getBatteryState":
                    m_CommandChannel.writeInt(22, 16);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getDisplayValues":
                    // A bare "getDisplayValues" with no channel part falls through to the
                    // unknown-parameter exception below.
                    if (parameters.Length > 1)
                    {
                        String val = "";
                        // The channel name after '/' is looked up in the channel map, and its
                        // position in the map is sent as the channel number, so the map order must
                        // match the device's numbering.
                        int channelIndex = Array.IndexOf(SMPCommandParameterOptions.SMPChannelMap, parameters[1]);
                        if (channelIndex > -1) {
                            m_CommandChannel.write2Ints(22, 7, (uint)channelIndex); 
                        }else{
                            throw new Exception.ParameterUnknownException();
                        }
                        // A missing display value is reported by the read as
                        // FileNotFoundException; it is turned into the same exception as an
                        // unknown name, so callers see one error type.
                        try
                        {
                            val = SMPCmdChannelUtils.readParameter(m_CommandChannel);
                        }
                        catch (FileNotFoundException)
                        {
                            throw new Exception.ParameterUnknownException();
                        }
                        return val;
                    }
                    throw new Exception.ParameterUnknownException();

                case "incrementalmeasurement":
                    m_CommandChannel.writeInt(22, 25);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getKeys":
                    m_CommandChannel.writeInt(22, 24);
                    // This command answers with a single integer, not a length-prefixed parameter,
                    // so it is read directly and turned into decimal text.
                    return "" + m_CommandChannel.readInt();

                case "getDigitalInput":
                    m_CommandChannel.writeInt(22, 4);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getInputModulInfo1":
                    m_CommandChannel.writeInt(22, 8);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);

                case "getInputModulInfo2":
                    m_CommandChannel.writeInt(22, 9);
                    return SMPCmdChannelUtils.readParameter(m_CommandChannel);
            }
            throw new Exception.ParameterUnknownException();            
        }

        /// <summary>
        /// Gets the selected device parameter as byte[].
        /// For String-Parameters use getDeviceParameter.
        /// </summary>
        /// <param name="deviceParameter">selected device parameter</param>
        /// <returns>selected device parameter from device</returns>
        public byte[] getDeviceParameterAsByteArray(string deviceParameter)
        {
            // not supported yet
            return new byte[0];
        }

        /// <summary>
        /// Selects the desired device parameter.
        /// For ByteArray-Parameters use setDeviceParameterAsByteArray.
        /// Possible values:
        /// Setting the date/time: setDateTime dd.MM.yyyy HH:mm:ss
        /// Digital output: setDigitalOutput 4DigitallBinaryValue
        /// Backlight: setBacklight on|off|dimmed
        /// Testbmuster Anzeige: setDisplayTestPattern 1|2,0|1
        /// factory reset: factoryReset forcereset, forcereset=y|n
        ///                if forcereset=n reset is only executed if no flash supported config file is available
        ///                forcereset=y: default settings are written
        /// enable Cerdisp (-> permanent 'CerdiSP...' display): 
        ///                enableCerdisp CerdisBlocksData where '\n' must be replaced with ' '
        ///                e.g.   setDeviceParameter("enableCerdisp", "SF2400000001000000000");
        /// disable Cerdisp:
        ///                disableCerdisp
        /// </summary>
        /// <param name="ParameterType">selected device parameter</param>
        /// <param name="Parameter">set value</param>
        public void setDeviceParameter(string ParameterType, string Parameter)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            switch (ParameterType)
            {
                case "setDateTime":
                    // Request 21 writes a value; the text is passed unchanged, so the format in
                    // the summary is only checked by the device.
                    m_CommandChannel.writeIntAndString(21, 6, Parameter);
                    break;

                case "setDigitalOutput":
                    m_CommandChannel.writeIntAndString(21, 5, Parameter);
                    break;

                case "setBacklight":
                    m_CommandChannel.writeIntAndString(21, 19, Parameter);
                    break;

                case "setDisplayTestPattern":
                    // The "pattern,flag" text is turned into one code; note that flag 0 gives the
                    // higher code of each pair (1,0 sends 2 and 1,1 sends 1).
                    switch (Parameter)
                    {
                        case "1,0":
                            m_CommandChannel.write2Ints(21, 20, 2);
                            break;

                        case "1,1":
                            m_CommandChannel.write2Ints(21, 20, 1);
                            break;

                        case "2,0":
                            m_CommandChannel.write2Ints(21, 20, 4);
                            break;

                        case "2,1":
                            m_CommandChannel.write2Ints(21, 20, 3);
                            break;

                        default:
                            throw new Exception.ParameterUnknownException();
                    }
                    break;

                case "factoryReset":
                    m_CommandChannel.writeIntAndString(21, 32, Parameter);
                    break;

                case "enableCerdisp":
                    m_CommandChannel.writeIntAndString(21, 33, Parameter);
                    break;

                case "disableCerdisp":
                    m_CommandChannel.writeIntAndString(21, 34, Parameter);
                    break;

                default:
                    throw new Exception.ParameterUnknownException();
            }
            // Every accepted set command waits for one acknowledge; unknown names throw before
            // anything is sent, so no acknowledge is pending after them.
            m_CommandChannel.readAck();
        }

        /// <summary>
        /// Reads a binary file from the device
        /// </summary>
        /// <param name="Path"> internal file path and filename

        /// Up to now only the following files are allowed:
        /// System data:
        /// /FLASH/Seldelio_identifictad.bin || /Seldelio_identifictad_.bin
        /// /Seldelio/Data/CONFIG.BIN || /Seldelio/Data/CONFIG_.BIN
        /// /etc/hosts
        /// /etc/network/interfaces
        /// /etc/resolv.conf
        /// /FLASH/Logging/...
        /// 
        /// User data:
        /// /Seldelio/Certificate.der
        /// /Seldelio/Pump/2400/1/SPCs/...
        /// /Seldelio/SimPresets/...
        /// /Seldelio/Templates/...
        /// /Seldelio/Infusion Care Set/...
        /// /Seldelio/Infusion Care Container/...
        /// /Seldelio/Infusion Care Syringe/...
        /// /Seldelio/Infusion Care Require/...
        /// /Seldelio/Scripts/...
        /// /Seldelio/Drivelimit/...
        /// /Seldelio/Loadcell/...
        /// 
        /// CAUTION: The production mode has still full file access to the device (also writing), but writing of a unknown file may cause data lost against known file names!
        /// </param>
        /// <returns></returns>
        public byte[] readBinaryFile(String Path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // The caller's path is turned into the device's own path form for production mode
            // before the read.
            return SMPCmdChannelUtils.readFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(Path, DeviceMode.ProductionMode));
        }

        /// <summary>
        /// Reads XML-File from the device
        /// </summary>
        /// <param name="Path">Up to now only the following files are allowed:
        /// System data:
        /// /FLASH/Seldelio_identifictad.bin || /Seldelio_identifictad_.bin
        /// /Seldelio/Data/CONFIG.BIN || /Seldelio/Data/CONFIG_.BIN
        /// /etc/hosts
        /// /etc/network/interfaces
        /// /etc/resolv.conf
        /// /FLASH/Logging/...
        /// 
        /// User data:
        /// /Seldelio/Certificate.der
        /// /Seldelio/Pump/2400/1/SPCs/...
        /// /Seldelio/SimPresets/...
        /// /Seldelio/Templates/...
        /// /Seldelio/Infusion Care Set/...
        /// /Seldelio/Infusion Care Container/...
        /// /Seldelio/Infusion Care Syringe/...
        /// /Seldelio/Infusion Care Require/...
        /// /Seldelio/Scripts/...
        /// /Seldelio/Drivelimit/...
        /// /Seldelio/Loadcell/...
        /// 
        /// NOTICE: The production mode has still full file access to the device (also writing), but writing of a unknown file may cause data lost against known file names!
        /// </param>
        /// <returns>read xml file</returns>
        public string readXMLFile(String Path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            UTF8Encoding encoding = new UTF8Encoding();
            // The file bytes are decoded as UTF-8 with no byte-order mark check, so a leading BOM
            // would be kept in the string.
            return encoding.GetString(SMPCmdChannelUtils.readFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(Path, DeviceMode.ProductionMode)));
        }

        /// <summary>
        /// Restarts the smart pump 
        /// </summary>
        public void restart()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Command 20 asks for a restart; the acknowledge is read before the device goes down,
            // and later calls on this channel may fail once it restarts.
            m_CommandChannel.writeInt(20, 0);
            m_CommandChannel.readAck();
        }

        /// <summary>
        /// Sets a new administrator password. 
        /// </summary>
        /// <param name="password">Password. The password must have a length of N characters. It can contain all printable ASCIIcharacters except the space character. No whitespace or period is permitted</param>
        public void setPassword(String password)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // The password is sent unchanged; the length and character rules in the summary are
            // not checked here.
            m_CommandChannel.writeIntAndString(21, 18, password);
            m_CommandChannel.readAck();
        }

        public void setTestMode(String TestType)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            // Selects a test mode with command 4; unknown names throw before anything is written,
            // so the channel stays in step.
            switch (TestType)
            {
                case "Disabled":
                    m_CommandChannel.writeInt(04, 21);
                    break;

                case "Display":
                    m_CommandChannel.writeInt(04, 23);
                    break;

                case "Keyboard":
                    m_CommandChannel.writeInt(04, 22);
                    break;

                default:
                    throw new ParameterUnknownException();
            }
            m_CommandChannel.readAck();
        }

        /// <summary>
        /// Writes a binary file from the device
        /// CAUTION: Writing of a unknown file may cause data lost against known file names!
        /// </summary>
        /// <param name="path">Path internal file path and filename</param>
        /// <param name="data">binary data to be written</param>
        public void writeBinaryFile(string path, byte[] data)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            SMPCmdChannelUtils.writeFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ProductionMode), data);
        }

        /// <summary>
        /// Writes an XML-File to the device
        /// CAUTION: : Writing of a unknown file may cause data lost against known file names!
        /// </summary>
        /// <param name="path">Path internal file path and filename</param>
        /// <param name="XMLFile">XML file to be written</param>
        public void writeXMLFile(string path, string XMLFile)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("production mode not active");
            }
            UTF8Encoding encoding = new UTF8Encoding();
            // The XML text is stored as UTF-8 without a byte-order mark, the same encoding
            // readXMLFile reads back.
            byte[] data = encoding.GetBytes(XMLFile);
            SMPCmdChannelUtils.writeFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ProductionMode), data);
        }
    }
}
